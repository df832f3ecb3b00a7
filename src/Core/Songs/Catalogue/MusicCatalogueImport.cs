/*
 * Imports catalogue works into stored songs in batches. For each batch it loads the stored songs
 * and their scores by id, asks Decide what to do with each work, and applies the works that need
 * it. Applying rewrites the song's fields, rebuilds each arrangement's score from its MusicXML
 * file and reading options, and then saves. A failed attempt is rolled back and retried up to the
 * attempt limit, unless it is a MusicCatalogueException. Works that are superseded or in conflict
 * are logged and left as stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Json;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Core.Songs.Catalogue
{
    /// <summary>
    /// Brings loaded catalogue works into the data: a work applies only when its revision is newer
    /// than the stored song's, and the same revision must carry the same digest.
    /// </summary>
    public static class MusicCatalogueImport
    {
        /// <summary>
        /// Applies every work that needs it and returns the songs of all works, stored or imported.
        /// A work whose import keeps failing after <see cref="MusicCatalogue.ImportAttempts"/> tries throws.
        /// </summary>
        public static async Task<List<Song>> SeedAsync(IZContext context, IReadOnlyList<MusicCatalogueWork> works)
        {
            var songs = new List<Song>();
            // Chunk splits the works into batches of LoadBatchSize, so each query filters on a
            // bounded list of ids.
            foreach (var batch in works.Chunk(MusicCatalogue.LoadBatchSize))
            {
                var ids = batch.Select(w => w.SongId).ToList();
                // Stored songs come with their Scores, so Apply can find and update an existing
                // score instead of adding a second one with the same id.
                var stored = (await context.QueryFor<Song>()
                        .Filter(s => ids.Contains(s.Id))
                        .Fetch(s => s.Scores)
                        .LoadDataModelsAsync(context))
                    .ToDictionary(s => s.Id, StringComparer.Ordinal);
                foreach (var work in batch)
                {
                    // A work with no stored song leaves song null, which Decide treats as Apply.
                    stored.TryGetValue(work.SongId, out var song);
                    var decision = Decide(song, work);
                    if (decision == MusicCatalogueDecision.Apply)
                    {
                        song = await ApplyWithRetries(context, work, song);
                    }
                    else if (decision != MusicCatalogueDecision.NoOp)
                    {
                        // Only Superseded and Conflict reach here, and Decide returns those only
                        // when a stored song exists, so song is not null.
                        ZContexts.Warning(context.Log, "[CATALOGUE] {song} rev {revision} not applied: {decision} (stored rev {stored})",
                            work.SongId, work.Revision, decision, song.CatalogueRevision);
                    }
                    // The stored or imported song is added whatever the decision, so the result
                    // holds one song per work, in input order.
                    songs.Add(song);
                }
            }
            return songs;
        }

        /// <summary>What to do with a work given the song stored under its id, if any.</summary>
        public static MusicCatalogueDecision Decide(Song stored, MusicCatalogueWork work)
        {
            // For example, stored rev 3 and work rev 4 give Apply, and stored rev 5 and work rev 4
            // give Superseded. With both at rev 4, digests that differ only in letter case give
            // NoOp, and any other difference gives Conflict.
            if (stored == null || stored.CatalogueRevision < work.Revision) return MusicCatalogueDecision.Apply;
            if (stored.CatalogueRevision > work.Revision) return MusicCatalogueDecision.Superseded;
            return string.Equals(stored.CatalogueDigest, work.Digest, StringComparison.OrdinalIgnoreCase)
                ? MusicCatalogueDecision.NoOp
                : MusicCatalogueDecision.Conflict;
        }

        private static async Task<Song> ApplyWithRetries(IZContext context, MusicCatalogueWork work, Song stored)
        {
            // The loop has no bound of its own; it ends either by returning or by an exception
            // that the filter below lets through.
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    var song = await Apply(context, work, stored);
                    await context.Data.SaveAsync();
                    ZContexts.Information(context.Log, "[CATALOGUE] {song} rev {revision} imported", work.SongId, work.Revision);
                    return song;
                }
                catch (Exception e) when (attempt < MusicCatalogue.ImportAttempts && e is not MusicCatalogueException)
                {
                    // Rollback discards the partly applied changes before the next try.
                    context.Data.Rollback();
                    ZContexts.Warning(context.Log, e, "[CATALOGUE] {song} rev {revision}: attempt {attempt} failed",
                        work.SongId, work.Revision, attempt);
                }
            }
        }

        private static async Task<Song> Apply(IZContext context, MusicCatalogueWork work, Song stored)
        {
            var manifest = work.Manifest;
            // A new song gets the work's id and the current time; a stored song keeps both and is
            // changed in place.
            var song = stored ?? new Song { Context = context, Id = work.SongId, CreatedAt = ZEnv.Now };
            song.Title = manifest.Title;
            song.Classification = SongClassification.Music;
            song.CatalogueRevision = work.Revision;
            song.CatalogueDigest = work.Digest;
            // The page path is normalized once, and every score of the work gets that same page.
            var page = MusicCatalogue.NormalizePagePath(manifest.CanonicalPagePath);
            foreach (var arrangement in work.Arrangements)
            {
                var spec = arrangement.Spec;
                // Without an options file the default reading options are used; in both cases the
                // options then carry the arrangement's ScoreId.
                var options = arrangement.OptionsPath == null
                    ? new SheetMusicReadingOptions { Context = context }
                    : ZJson.DeserializeObject<SheetMusicReadingOptions>(context, File.ReadAllText(arrangement.OptionsPath));
                options.Id = spec.ScoreId;
                // A score already on the song with that id is handed to the parser for reuse; only
                // a score that was not there is added to the song.
                var existing = song.Scores.FirstOrDefault(s => s.Id == spec.ScoreId);
                var score = (await context.ScoreFromMusicXmlFile(arrangement.XmlPath, options, existing)).Score;
                score.License = arrangement.License;
                score.ArrangementKind = spec.Kind;
                score.SkillLevel = spec.SkillLevel;
                score.PageId = page;
                score.UpdateSlug();
                score.ArtistSlug = manifest.ArtistId;
                score.Song = song;
                score.SongId = song.Id;
                if (existing == null) song.Scores.Add(score);
            }
            // The song takes the highest licence value among its scores, by enum order.
            song.License = song.Scores.Max(s => s.License);
            song.AssignParents();
            // Only a new song is added to the data, because a stored one was loaded from it.
            if (stored == null) await context.Data.AddAsync(song);
            return song;
        }
    }
}
