/*
 * Seeds DataFile records from the files under the asset directory's media folder. GetStubs walks
 * that folder into one FileStub per file. It then loads released score dirs and earlier version
 * checksums from the database and attaches both to each stub as provenance. UpdateFile turns
 * content into a DataFile by reusing a cached result, a stub's existing row or an upsert, and
 * caches it by file id. Provenance lookups find nothing until GetStubs has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using static IZ.Core.Api.PreFetches;
using static IZ.Core.Data.DataModelLoader;
using static Veldetro.Core.Files.DataFileExtensions;

namespace Veldetro.Core.Files
{
    public class FileSeed : DataSeed<DataFile, FileStub>
    {
        /// <summary>
        /// Caches UpdateFile results by file id until ClearFiles empties it, while _fileStubs is
        /// filled once by LoadMediaDir.
        /// </summary>
        private readonly Dictionary<string, DataFile> _files = new();
        private readonly Dictionary<string, FileStub> _fileStubs = new();

        // Provenance index, loaded in GetStubs: the version checksums of each media file, and the
        // score dirs already released (by score id and by "<artist>/<slug>").
        private Dictionary<string, List<FileVersionChecksum>> _earlier = new(StringComparer.Ordinal);
        private HashSet<string> _releasedScoreDirs = new(StringComparer.Ordinal);

        /// <summary>
        /// Matches on the extension only, ignoring case: "a/B.PNG" is a preview, but "a/b.png.zip"
        /// is not.
        /// </summary>
        public static bool IsPublicPreview(string fileId)
        {
            var ext = Path.GetExtension(fileId).ToLowerInvariant();
            return ext is ".png" or ".jpg" or ".jpeg" or ".webp" or ".vtt";
        }

        protected override IZQueryable<DataFile> FetchQuery()
        {
            // Each fetched DataFile is fetched together with its CurrentVersion.
            return base.FetchQuery().Fetch(f => f.CurrentVersion);
        }

        public void ClearFiles()
        {
            _files.Clear();
        }

        public async Task<DataFile> UpdateFile(IZContext context, DataFileContent content, DataFileAccess access = DataFileAccess.PublicRead)
        {
            content.Context = context;
            // A cached file skips version creation, so a repeat call for the same id only
            // reapplies the access policy.
            if (!_files.TryGetValue(content.FileId, out var dbFile))
            {
                // A stub that already has a database row gets a new version from this content,
                // with the provenance loaded in GetStubs.
                if (_fileStubs.TryGetValue(content.FileId, out var stub) && stub.DbData is not null)
                {
                    stub.DbData.TryCreateVersion(content.FilePath, content.Title, content.Caption, content.Contents,
                        Earlier(content.FileId), IsReleasedElsewhere(content.FileId));
                    dbFile = stub.DbData;
                }
                else
                    dbFile = await DataFile.UpsertContents(content, Earlier(content.FileId));

                // Caches both the stub row and the upsert result under the content's file id.
                _files[content.FileId] = dbFile;
            }

            // Ensure the desired access policy is enforced, even on files that already existed.
            dbFile.Access = access;

            return dbFile;
        }

        protected override async Task<List<FileStub>> GetStubs()
        {
            // The media root is passed both as the root and as the first directory to walk.
            var path = Path.Combine(Context.App.Storage.Assets.AssetDirectory, "media");
            LoadMediaDir(path, path);
            // This runs after the walk and before the provenance loop. Before it runs, Earlier
            // returns null and IsReleasedElsewhere returns false.
            await LoadVersionHistory(Context);

            // Attach provenance to each stub.
            foreach (var stub in _fileStubs.Values)
            {
                // Each stub gets the same provenance that UpdateFile later passes for its id.
                stub.Earlier = Earlier(stub.ItemId);
                stub.ReleasedElsewhere = IsReleasedElsewhere(stub.ItemId);
            }

            return _fileStubs.Values.ToList();
        }

        // Loads the released score dirs and the version checksums of every media file, grouped by file id.
        internal async Task LoadVersionHistory(IZContext context)
        {
            var releasedDirs =
                await DataModelLoader.LoadScalarsAsync<ReleasedScoreDir>(ReleasedScoresQuery(context), null);
            _releasedScoreDirs = new HashSet<string>(StringComparer.Ordinal);
            foreach (var row in releasedDirs)
            {
                _releasedScoreDirs.Add(row.Id);
                // Indexes each score by id and, when both slugs are set, also by "artist/slug".
                // These are the two keys IsReleasedElsewhere tries.
                if (!string.IsNullOrEmpty(row.ArtistSlug) && !string.IsNullOrEmpty(row.Slug))
                    _releasedScoreDirs.Add($"{row.ArtistSlug}/{row.Slug}");
            }

            var rows = await DataModelLoader.LoadScalarsAsync<FileVersionChecksum>(VersionChecksumsQuery(context), null);
            // A file with no version rows is absent from the index, so Earlier returns null rather
            // than an empty list.
            _earlier = rows
                .GroupBy(v => v.FileId, StringComparer.Ordinal)
                .ToDictionary(g => g.Key, g => g.ToList(), StringComparer.Ordinal);
        }

        // The released scores, by id and artist/slug.
        internal static IZQueryable<ReleasedScoreDir> ReleasedScoresQuery(IZContext context)
        {
            // A score counts as released when it has a user, a released version number above 1 and
            // no deletion time.
            return
                from s in ZContexts.QueryFor<Songs.Scores.Score>(context)
                where s.UserId != null && s.ReleasedVersionNumber > 1 && s.DeletedAt == null
                select new ReleasedScoreDir
                {
                    Id = s.Id,
                    ArtistSlug = s.ArtistSlug,
                    Slug = s.Slug
                };
        }

        internal static IZQueryable<FileVersionChecksum> VersionChecksumsQuery(IZContext context)
        {
            // Limits the checksum index to file ids that begin with "media/".
            const string prefix = "media/";
            return
                from version in ZContexts.QueryFor<DataFileVersion>(context)
                where version.FileId.StartsWith(prefix)
                select new FileVersionChecksum { FileId = version.FileId, Version = version.Version, Checksum = version.Checksum };
        }

        // Every known version checksum for a file id, or null when there is none.
        internal IReadOnlyCollection<FileVersionChecksum>? Earlier(string fileId)
        {
            return _earlier.TryGetValue(fileId, out var rows) ? rows : null;
        }

        // True when this path is a sheet-music file (media/sheet-music/<artist>/<slug>/…) whose score
        // is already released.
        internal bool IsReleasedElsewhere(string fileId)
        {
            // An empty set, as before LoadVersionHistory runs, means nothing counts as released.
            if (_releasedScoreDirs.Count == 0) return false;
            // Example: "media\sheet-music\bach\minuet\p1.png" splits into five parts and is
            // released if "bach/minuet" or "minuet" is in the set. A path with fewer than five
            // parts has no file below the slug dir.
            var parts = fileId.Replace('\\', '/').Split('/');
            if (parts.Length < 5 || parts[0] != "media" || parts[1] != "sheet-music") return false;
            return _releasedScoreDirs.Contains($"{parts[2]}/{parts[3]}") // media/sheet-music/<artist>/<slug>/...
                || _releasedScoreDirs.Contains(parts[3]);
        }

        private void LoadMediaDir(string mediaPath, string dir)
        {
            // Recurses into subdirectories first and passes the media root down unchanged.
            foreach (var subDir in Directory.EnumerateDirectories(dir))
                LoadMediaDir(mediaPath, subDir);

            foreach (var filePath in Directory.EnumerateFiles(dir))
            {
                if (Path.GetFileName(filePath) == ".DS_Store") continue;
                // Each stub is built from the file path with an empty byte array as its contents.
                var stub = new FileStub(DataFileContent.CreateFile(Context, filePath, Array.Empty<byte>()));
                // A second file with the same ItemId stops the whole walk with ArgumentException.
                if (!_fileStubs.TryAdd(stub.ItemId, stub))
                    throw new ArgumentException("Double-file: " + stub.ItemId);
            }
        }

        /// <summary>
        /// The row shape for ReleasedScoresQuery. Id defaults to the empty string.
        /// </summary>
        internal class ReleasedScoreDir
        {
            public string Id { get; set; } = "";
            public string? ArtistSlug { get; set; }
            public string? Slug { get; set; }
        }
    }

    /// <summary>
    /// One version row of a media file: its id, version number and optional checksum, grouped by
    /// file id into the Earlier index.
    /// </summary>
    public class FileVersionChecksum
    {
        public string FileId { get; set; } = "";
        public uint Version { get; set; }
        public string? Checksum { get; set; }
    }
}
