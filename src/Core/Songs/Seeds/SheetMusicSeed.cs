/*
 * Builds song stubs for a data seed from sheet-music web pages and from catalogue works. Each page
 * whose id has the form sheet-music/{artist}/{song} and has a MusicXML file beside it becomes a
 * score, and scores are grouped into song stubs held in _songs. Pages the catalogue already covers
 * are skipped. Exec builds these stubs first, then imports the catalogue works and adds any songs
 * not yet in _songs. It then checks chunk identity for unreleased scores before base.Exec runs.
 */
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Json;
using IZ.Core.Utils;
using Cysharp.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages.Seed;
using Veldetro.Core.Xml.MusicXml;
using Veldetro.Core.Songs.Scores.Segmentation;
using File = System.IO.File;
using Path = System.IO.Path;

namespace Veldetro.Core.Songs.Seeds
{
    public class SheetMusicSeed : DataSeed<Song, SongStub>
    {
        public List<SongStub> AllSongs => _songs.Values.ToList();
        public List<Score> AllScores =>
            AllSongs.SelectMany(s => s.Scores).Select(s => s.Data).ToList();

        /// <summary>
        /// Keyed by the slug of the sidecar SongName, or by the score id when SongName is blank, so
        /// several MusicXML files can feed one stub.
        /// </summary>
        private readonly Dictionary<string, SongStub> _songs = new Dictionary<string, SongStub>();

        protected override IZQueryable<Song> FetchQuery()
        {
            // Load existing songs with their scores.
            return base.FetchQuery()
                .Fetch(s => s.Scores);
        }

        private async ZTask<List<SongStub>> StubSongs()
        {
            // Once any stub exists, the pages are not scanned again and the cached stubs are
            // returned.
            if (_songs.Any()) return _songs.Values.ToList();

            var sheetMusicWebPages = TuneLib.WebPageSeed.Stubs
                .Where(l => l.ItemId.StartsWith("sheet-music/")).ToList();

            foreach (var webPage in sheetMusicWebPages)
                await StubSongFromPage(webPage);

            return _songs.Values.ToList();
        }

        private async ZTask<SongStub> StubSongFromPage(WebPageContentStub webPage)
        {
            var parts = webPage.ItemId.Split('/').ToList();
            // Drops the leading "sheet-music" segment: "sheet-music/bach/minuet" becomes ["bach",
            // "minuet"], giving artist "bach" and score id "minuet"; deeper or shallower ids are
            // rejected below.
            parts.RemoveAt(0);

            // Only direct song leaves: sheet-music/{artist}/{song}.
            if (parts.Count != 2)
                return null;

            // A page whose asset path the catalogue already has is left to SeedCatalogueWorks, so
            // the same piece is not stubbed from both sources.
            if (Catalogue.MusicCatalogue.IsPresent(Path.Combine(
                    WebPageSeed.GetWebPageAssetDirForContext(Context),
                    webPage.ItemId)))
                return null; // authored via catalogue JSON

            // the MusicXML file sits next to the page
            string fpXml = Path.Combine(webPage.GetWebPageAssetDir(Context), parts[1] + ".xml");
            // A null result adds nothing, because StubSongs ignores the return value and reads
            // only _songs.
            if (!File.Exists(fpXml))
                return null;

            return await StubSong(parts[0], parts[1], fpXml, webPage);
        }

        private async ZTask<SongStub> StubSong(string artistId, string scoreId, string fpXml, WebPageContentStub webPage)
        {
            // Optional sidecar JSON with reading options next to the MusicXML file.
            string sidecarJson = Path.ChangeExtension(fpXml, ".json");
            // With no sidecar file, default options are used and still get the Context.
            SheetMusicReadingOptions cfg = File.Exists(sidecarJson)
                ? ZJson.DeserializeObject<SheetMusicReadingOptions>(Context,
                    await ZFile.ReadAllTextAsync(sidecarJson))
                : new SheetMusicReadingOptions { Context = Context };

            string songStubItemId = string.IsNullOrWhiteSpace(cfg.SongName)
                ? scoreId : cfg.SongName.Slugify();

            // A second file that maps to an existing key adds its score to that stub instead of
            // creating a new stub.
            if (!_songs.TryGetValue(songStubItemId, out SongStub songStub))
                _songs[songStubItemId] = songStub = new SongStub(
                    songStubItemId, SongClassification.Music, Array.Empty<ScoreStub>());

            // Set after deserialization, so a sidecar Id never replaces the file-derived score id
            // given to the reader.
            cfg.Id = scoreId;
            var point = await MusicXmlSongs.ScoreFromMusicXmlFile(
                Context, fpXml, cfg);

            // Every page-built score is marked public domain, whatever the sidecar says.
            point.Score.License = License.PublicDomain;

            songStub.WithScores(new ScoreStub(SongClassification.Music, artistId, scoreId, point.Score));

            // Keep About in sync with markdown — only override when the page preview exists
            if (!string.IsNullOrEmpty(webPage.Preview))
                point.Score.About = webPage.Preview;

            // The first page seen for a stub stays its WebPage; later scores of the same song keep
            // it.
            if (songStub.WebPage == null)
                songStub.WebPage = webPage;

            // menu cards show Song.Title: keep it the human name even when this catalog
            // entry was created by a later score than the folder's original piece.
            if (!string.IsNullOrWhiteSpace(cfg.SongName))
                songStub.Title = cfg.SongName;

            // The stub returned by WithAbout is what this method returns.
            if (!string.IsNullOrEmpty(webPage.Preview))
                songStub = songStub.WithAbout(webPage.Preview);

            return songStub;
        }

        protected override async Task<List<SongStub>> GetStubs() => await StubSongs();

        protected override async Task Exec()
        {
            // Stubs are built before catalogue works are imported, so the import can see which ids
            // already exist and skip them.
            await EnsureStubs(Context);
            await SeedCatalogueWorks();

            // Only scores without a released version number are checked; an incomplete result is
            // only logged, and base.Exec still runs.
            var unreleased = AllScores.Where(s => s.ReleasedVersionNumber == null).ToList();
            ScoreChunkIdentityResult chunkIdentity =
                await ScoreChunkIdentity.ResolveAsync(Context, unreleased);
            if (!chunkIdentity.IsComplete)
                Log.Warning(
                    "[CHUNK-ID] incomplete for {count} score(s); generated challenge updates will be skipped ({finding})",
                    chunkIdentity.BlockedScoreIds.Count, chunkIdentity.Finding);

            await base.Exec();
        }

        /// <summary>
        /// Imports the hand-authored catalogue works and registers the imported songs
        /// that have no stub yet.
        /// </summary>
        private async Task SeedCatalogueWorks()
        {
            string catalogueDir = Path.Combine(
                WebPageSeed.GetWebPageAssetDirForContext(Context), "sheet-music");
            var works = Catalogue.MusicCatalogue.LoadAll(Context, catalogueDir);
            if (!works.Any())
                return;
            List<Song> imported =
                await Catalogue.MusicCatalogueImport.SeedAsync(Context, works);

            // Mirror imported catalogue songs into _songs when this SheetMusicSeed run hasn't
            // already created a stub for the same item id, so AllSongs/AllScores see them.
            foreach (Song song in imported)
            {
                // A stub built from a page for the same id wins over the imported song.
                if (_songs.ContainsKey(song.Id))
                    continue;
                var stub = new SongStub(
                    song.Id,
                    song.Classification,
                    Array.Empty<ScoreStub>());
                stub.Title = song.Title;
                if (!string.IsNullOrEmpty(song.About))
                    stub.WithAbout(song.About);
                foreach (Score score in song.Scores)
                {
                    // The artist slug falls back to the credits' primary artist; a score with
                    // neither is not added to the stub.
                    string artistSlug = score.ArtistSlug ?? score.Credits?.PrimaryArtistSlug;
                    if (!string.IsNullOrEmpty(artistSlug))
                        stub.WithScores(new ScoreStub(
                            SongClassification.Music, artistSlug, score.Id, score));
                }
                _songs[song.Id] = stub;
            }
        }
    }
}
