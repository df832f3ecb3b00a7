/*
 * Loads and checks a song catalogue kept on disk, where each work directory is marked by a
 * _music.json manifest. Discover walks a root for such directories. LoadWork reads one manifest
 * and validates its shape, then resolves the provenance file and each arrangement's MusicXML,
 * options and rights files inside the work directory, hashes them, requires a matching approval
 * and finally digests the work. LoadAll runs LoadWork over every discovered directory and only
 * then checks song ids, score ids and page paths across the set. Failures are raised as
 * MusicCatalogueException; ReadReleasedRights is the only method here that catches them, turning
 * them into a problem text and a null result.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages.Seed;
using Veldetro.Core.Xml.MusicXml;
using Veldetro.Core.Songs.SongCredits;

namespace Veldetro.Core.Songs.Catalogue
{
    /// <summary>
    /// A managed music catalogue that lives on disk: one work directory per song,
    /// holding a manifest with its title, artist, page path and aliases, the
    /// arrangements' MusicXML and options, their rights records, and a provenance
    /// record whose approvals carry the digests of the released files.
    /// </summary>
    public static class MusicCatalogue
    {
        /// <summary>The parser revision an approval must name.</summary>
        public const string ParserVersion = "DraneNo.Xml.MusicXml.1";

        public const int LoadBatchSize = 32;

        public const int ImportAttempts = 3;

        /// <summary>Hexadecimal SHA-256 is 64 characters.</summary>
        public const int DigestLength = 64;

        /// <summary>
        /// The rights a managed work's composition and arrangement carry, when the
        /// work directory for the score's page is inside the data folder and the
        /// released source still matches the arrangement's digest.
        /// </summary>
        public static MusicRightsRecord ReadReleasedRights(IZContext context, Score score, Files.DataFileVersion source, out string problem)
        {
            // The problem text stays null whenever the score simply is not catalogue-managed: a
            // blank page id, a directory outside the data folder, or no manifest. It is set only
            // once the work is known to be managed.
            problem = null;
            if (string.IsNullOrWhiteSpace(score.PageId)) return null;
            try
            {
                // The path is bounded to the data folder before anything is read under it:
                // a hand-edited page path must not name an arbitrary directory.
                string root = Path.GetFullPath(WebPageSeed.GetWebPageAssetDirForContext(context));
                // Example: with root /data/pages and PageId "songs/a", directory becomes
                // /data/pages/songs/a and passes the check below, while PageId "../other" resolves
                // to /data/other and fails it.
                string directory = Path.GetFullPath(Path.Combine(root, score.PageId));
                // Appending the separator keeps a sibling such as /data/pages2 from matching the
                // prefix, and it also excludes the root folder itself.
                if (!directory.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, System.StringComparison.Ordinal)
                    || !IsPresent(directory)) return null;
                // A managed work with no released source cannot be matched against its digests, so
                // this case is reported rather than silently treated as unmanaged.
                if (source == null)
                {
                    problem = "the managed work has no released source to match its rights: " + score.Id;
                    return null;
                }
                // LoadWork validates the entire work, so a fault in any of its arrangements, not
                // only this score's, ends in the catch below.
                MusicCatalogueWork work = LoadWork(context, directory);
                MusicArrangementFiles arrangement = System.Linq.Enumerable.FirstOrDefault(work.Arrangements, delegate (MusicArrangementFiles a) { return a.Spec.ScoreId == score.Id; });
                // The released bytes are hashed and compared with the digest LoadWork computed
                // from the arrangement's MusicXML file. A missing ScoreId match and differing
                // content give the same problem text.
                if (arrangement == null || !HexEquals(arrangement.XmlSha256, Sha256Hex(source.Data)))
                {
                    problem = "the released source is not the arrangement its rights record describes: " + score.Id;
                    return null;
                }
                return arrangement.Rights;
            }
            catch (System.Exception exception)
            {
                problem = "the managed rights record could not be read: " + score.Id;
                // Only the exception's type name is logged, not its message; the caller gets a
                // generic problem string naming the score id.
                ZContexts.Warning(context.Log, "[BOOK] rights unavailable for {score}: {kind}", score.Id, exception.GetType().Name);
                return null;
            }
        }

        /// <summary>Whether a directory holds the catalogue's manifest file.</summary>
        public static bool IsPresent(string directory)
        {
            // Null or empty input returns false without touching the file system.
            return !string.IsNullOrEmpty(directory) && File.Exists(Path.Combine(directory, "_music.json"));
        }

        /// <summary>
        /// Find catalogue-managed work directories under a content root, in ordinal
        /// order of their paths, with the root itself first when it is a work. A
        /// missing or empty root yields an empty list; the whole tree is searched.
        /// </summary>
        public static IReadOnlyList<string> Discover(string root)
        {
            // A missing root is not an error here; LoadAll then loads nothing.
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root)) return System.Array.Empty<string>();
            List<string> directories = new List<string>();
            // The full path is the sort key under the ordinal comparer, so the result does not
            // depend on file system enumeration order, and a parent always sorts before its own
            // subdirectories. The search is recursive and does not stop at a work, so works nested
            // inside works are found too.
            foreach (string directory in System.Linq.Enumerable.OrderBy(Directory.EnumerateDirectories(root, "*", SearchOption.AllDirectories), delegate (string d) { return d; }, System.StringComparer.Ordinal))
            {
                if (IsPresent(directory)) directories.Add(directory);
            }
            // EnumerateDirectories yields only descendants, so the root is tested separately and
            // placed first.
            if (IsPresent(root)) directories.Insert(0, root);
            return directories;
        }

        public static MusicCatalogueWork LoadWork(IZContext context, string directory)
        {
            string workDir = Path.GetFullPath(directory);
            // The path is made absolute first, so the returned Directory and every path resolved
            // under it are absolute.
            if (!Directory.Exists(workDir)) throw new MusicCatalogueException("work directory does not exist");
            string manifestPath = Path.Combine(workDir, "_music.json");
            if (!File.Exists(manifestPath)) throw new MusicCatalogueException("missing _music.json");
            // A manifest that deserializes to null is reported as unreadable rather than left to
            // fail later.
            MusicManifest manifest = ZJson.DeserializeObject<MusicManifest>(context, File.ReadAllText(manifestPath))
                ?? throw new MusicCatalogueException("unreadable _music.json");
            // Shape validation runs before any other file is read, so the path and id fields used
            // below are known to be present.
            ValidateManifestShape(manifest);
            // A blank Provenance field falls back to "_provenance.json"; either way the name goes
            // through ResolveInside and must stay within the work directory.
            string provenancePath = ResolveInside(workDir, string.IsNullOrWhiteSpace(manifest.Provenance) ? "_provenance.json" : manifest.Provenance, manifest.SongId, manifest.CatalogueRevision);
            if (!File.Exists(provenancePath)) throw new MusicCatalogueException("missing provenance record", manifest.SongId, manifest.CatalogueRevision);
            MusicProvenance provenance = ZJson.DeserializeObject<MusicProvenance>(context, File.ReadAllText(provenancePath))
                ?? throw new MusicCatalogueException("unreadable provenance", manifest.SongId, manifest.CatalogueRevision);
            List<MusicArrangementFiles> arrangements = new List<MusicArrangementFiles>();
            // Arrangements load in manifest order, and the first one that throws aborts the whole
            // work.
            foreach (MusicArrangementManifest spec in manifest.Arrangements) arrangements.Add(LoadArrangement(context, workDir, manifest, provenance, spec));
            // The digest comes last because it needs each arrangement's file hashes and approval.
            string digest = ComputeDigest(manifest, arrangements, provenance);
            return new MusicCatalogueWork
            {
                Directory = workDir,
                Manifest = manifest,
                Provenance = provenance,
                Digest = digest,
                Arrangements = arrangements,
            };
        }

        /// <summary>
        /// Load every discovered work and validate the whole catalogue as one set:
        /// duplicate ids and cross-work page mappings span works.
        /// One invalid work refuses the whole batch, so the caller applies nothing.
        /// </summary>
        public static List<MusicCatalogueWork> LoadAll(IZContext context, string root)
        {
            IReadOnlyList<string> directories = Discover(root);
            List<MusicCatalogueWork> works = new List<MusicCatalogueWork>(directories.Count);
            // Works load in Discover's order; the first failure throws, so no partial list is ever
            // returned.
            foreach (string directory in directories) works.Add(LoadWork(context, directory));
            // Cross-work checks need every work loaded, so they run only after the loop completes.
            ValidateCrossWork(works);
            return works;
        }

        /// <summary>Cross-work uniqueness and page mappings, before anything applies.</summary>
        public static void ValidateCrossWork(IReadOnlyList<MusicCatalogueWork> works)
        {
            // These sets span all works. The dictionary maps each normalized page path to the song
            // id that owns it.
            HashSet<string> ids = new HashSet<string>(System.StringComparer.Ordinal);
            HashSet<string> scoreIds = new HashSet<string>(System.StringComparer.Ordinal);
            Dictionary<string, string> pages = new Dictionary<string, string>(System.StringComparer.Ordinal);
            foreach (MusicCatalogueWork work in works)
            {
                string songId = work.SongId;
                if (!ids.Add(songId)) throw new MusicCatalogueException("duplicate songId", songId, work.Revision);
                RememberPage(pages, work.Manifest.CanonicalPagePath, songId, work.Revision, "canonical page");
                // A null alias list counts as empty.
                foreach (string alias in work.Manifest.LegacyPageAliases ?? new List<string>()) RememberPage(pages, alias, songId, work.Revision, "alias");
                foreach (MusicArrangementFiles arrangement in work.Arrangements)
                {
                    // ValidateManifestShape already rules out duplicate score ids within one work,
                    // so a failure here means two works share a score id.
                    if (!scoreIds.Add(arrangement.Spec.ScoreId))
                        throw new MusicCatalogueException("duplicate scoreId " + arrangement.Spec.ScoreId, songId, work.Revision);
                }
            }
        }

        private static void RememberPage(Dictionary<string, string> pages, string path, string songId, uint revision, string what)
        {
            string key = NormalizePagePath(path);
            // The same song naming a path again passes, because duplicates within a work were
            // already rejected. Example: work A has canonical "songs/a" and work B has alias
            // "/songs/a/"; both normalize to "songs/a", and the error names B.
            if (pages.TryGetValue(key, out string owner) && owner != songId)
                throw new MusicCatalogueException("cross-work mapping on " + what + " " + key, songId, revision);
            pages[key] = songId;
        }

        private static void ValidateManifestShape(MusicManifest manifest)
        {
            // Only schema version 1 is accepted.
            if (manifest.SchemaVersion != 1) throw new MusicCatalogueException("unsupported schemaVersion " + manifest.SchemaVersion, manifest.SongId, manifest.CatalogueRevision);
            // The revision is unsigned, so zero is the only value rejected here.
            if (manifest.CatalogueRevision == 0) throw new MusicCatalogueException("catalogueRevision must be monotonically increasing from 1", manifest.SongId, manifest.CatalogueRevision);
            RequireId(manifest.SongId, "songId", manifest);
            RequireId(manifest.ArtistId, "artistId", manifest);
            if (string.IsNullOrWhiteSpace(manifest.Title)) throw new MusicCatalogueException("missing title", manifest.SongId, manifest.CatalogueRevision);
            if (string.IsNullOrWhiteSpace(manifest.CanonicalPagePath)) throw new MusicCatalogueException("missing canonicalPagePath", manifest.SongId, manifest.CatalogueRevision);
            // All returns true when no entry in WellKnownArtist.List has this Id, which means the
            // artist is unresolved.
            if (System.Linq.Enumerable.All(WellKnownArtist.List, delegate (WellKnownArtist a) { return a.Id != manifest.ArtistId; }))
                throw new MusicCatalogueException("unresolved artist " + manifest.ArtistId, manifest.SongId, manifest.CatalogueRevision);
            // A null list and a list with zero or more than three entries are all refused.
            if (manifest.Arrangements == null || manifest.Arrangements.Count < 1 || manifest.Arrangements.Count > 3)
                throw new MusicCatalogueException("a work needs one to three arrangements", manifest.SongId, manifest.CatalogueRevision);
            HashSet<ScoreArrangementKind> kinds = new HashSet<ScoreArrangementKind>();
            HashSet<string> scoreIds = new HashSet<string>(System.StringComparer.Ordinal);
            foreach (MusicArrangementManifest spec in manifest.Arrangements)
            {
                // Kinds must be set and unique, so a work holds at most one arrangement of each
                // kind.
                if (spec.Kind == ScoreArrangementKind.Unspecified) throw new MusicCatalogueException("arrangement kind cannot be Unspecified", manifest.SongId, manifest.CatalogueRevision);
                if (!kinds.Add(spec.Kind)) throw new MusicCatalogueException("duplicate kind " + spec.Kind, manifest.SongId, manifest.CatalogueRevision);
                RequireId(spec.ScoreId, "scoreId", manifest);
                if (!scoreIds.Add(spec.ScoreId)) throw new MusicCatalogueException("duplicate scoreId " + spec.ScoreId, manifest.SongId, manifest.CatalogueRevision);
                if (string.IsNullOrWhiteSpace(spec.MusicXml)) throw new MusicCatalogueException("arrangement missing musicXml", manifest.SongId, manifest.CatalogueRevision);
                if (string.IsNullOrWhiteSpace(spec.PartId)) throw new MusicCatalogueException("arrangement missing partId", manifest.SongId, manifest.CatalogueRevision);
            }
            // The canonical path enters the set first, so an alias that normalizes to it counts as
            // a duplicate. NormalizePagePath also throws for an empty or ".." alias.
            string canonical = NormalizePagePath(manifest.CanonicalPagePath);
            HashSet<string> pages = new HashSet<string>(System.StringComparer.Ordinal) { canonical };
            foreach (string alias in manifest.LegacyPageAliases ?? new List<string>())
            {
                string normalized = NormalizePagePath(alias);
                if (!pages.Add(normalized)) throw new MusicCatalogueException("alias cycle or duplicate " + normalized, manifest.SongId, manifest.CatalogueRevision);
            }
        }

        private static MusicArrangementFiles LoadArrangement(IZContext context, string workDir, MusicManifest manifest, MusicProvenance provenance, MusicArrangementManifest spec)
        {
            // ResolveInside refuses any path outside the work directory before existence is
            // checked.
            string xmlPath = ResolveInside(workDir, spec.MusicXml, manifest.SongId, manifest.CatalogueRevision);
            if (!File.Exists(xmlPath)) throw new MusicCatalogueException("missing MusicXML " + spec.MusicXml, manifest.SongId, manifest.CatalogueRevision);
            string optionsPath = null;
            // With no options file, optionsPath stays null and optionsSha is the digest of zero
            // bytes. The approval must then record that same digest.
            string optionsSha = Sha256Hex(System.Array.Empty<byte>());
            if (!string.IsNullOrWhiteSpace(spec.Options))
            {
                optionsPath = ResolveInside(workDir, spec.Options, manifest.SongId, manifest.CatalogueRevision);
                if (!File.Exists(optionsPath)) throw new MusicCatalogueException("missing options " + spec.Options, manifest.SongId, manifest.CatalogueRevision);
                // The bytes are hashed before parsing. The parsed options are only tested for null
                // and then discarded.
                optionsSha = Sha256File(optionsPath);
                if (ZJson.DeserializeObject<SheetMusicReadingOptions>(context, File.ReadAllText(optionsPath)) == null)
                    throw new MusicCatalogueException("unreadable options " + spec.Options, manifest.SongId, manifest.CatalogueRevision);
            }
            string xmlSha = Sha256File(xmlPath);
            // Rights and approval are load-bearing: a catalogued arrangement without its
            // composition/arrangement clearance and its per-arrangement import evidence
            // must not apply as if governed.
            MusicRightsRecord rights = LoadRights(context, workDir, manifest, spec);
            // CombineLicense reads both claims' Kind values; this relies on LoadRights having
            // already rejected a null claim.
            License license = CombineLicense(rights);
            // Only the first approval in provenance with this ScoreId is used; any later one with
            // the same id is ignored.
            MusicArrangementApproval approval = System.Linq.Enumerable.FirstOrDefault(provenance.Approvals, delegate (MusicArrangementApproval a) { return a.ScoreId == spec.ScoreId; })
                ?? throw new MusicCatalogueException("missing approval for " + spec.ScoreId, manifest.SongId, manifest.CatalogueRevision);
            // Validation runs after both hashes are known, because the approval is checked against
            // them.
            ValidateApproval(manifest, spec, approval, xmlSha, optionsSha);
            return new MusicArrangementFiles
            {
                Spec = spec,
                Rights = rights,
                Approval = approval,
                XmlPath = xmlPath,
                OptionsPath = optionsPath,
                XmlSha256 = xmlSha,
                OptionsSha256 = optionsSha,
                License = license,
            };
        }

        /// <summary>The arrangement's rights record, with both clearances and a territory.</summary>
        private static MusicRightsRecord LoadRights(IZContext context, string workDir, MusicManifest manifest, MusicArrangementManifest spec)
        {
            // An arrangement without a rights file is refused, never loaded as ungoverned.
            if (string.IsNullOrWhiteSpace(spec.Rights))
                throw new MusicCatalogueException("missing rights for " + spec.ScoreId, manifest.SongId, manifest.CatalogueRevision);
            string rightsPath = ResolveInside(workDir, spec.Rights, manifest.SongId, manifest.CatalogueRevision);
            if (!File.Exists(rightsPath)) throw new MusicCatalogueException("missing rights record " + spec.Rights, manifest.SongId, manifest.CatalogueRevision);
            MusicRightsRecord rights = ZJson.DeserializeObject<MusicRightsRecord>(context, File.ReadAllText(rightsPath))
                ?? throw new MusicCatalogueException("unreadable rights " + spec.Rights, manifest.SongId, manifest.CatalogueRevision);
            // Both the composition claim and the arrangement claim must pass, in that order; the
            // first failing claim is the one reported.
            ValidateRights(manifest, spec.ScoreId, rights);
            return rights;
        }

        private static void ValidateRights(MusicManifest manifest, string scoreId, MusicRightsRecord rights)
        {
            ValidateClaim(manifest, scoreId, "composition", rights.Composition);
            ValidateClaim(manifest, scoreId, "arrangement", rights.Arrangement);
        }

        private static void ValidateClaim(MusicManifest manifest, string scoreId, string what, MusicRightsClaim claim)
        {
            // A null claim is reported the same way as an uncleared one;
            // MusicRightsKinds.IsCleared decides which kinds count.
            if (claim == null || !MusicRightsKinds.IsCleared(claim.Kind))
                throw new MusicCatalogueException("missing rights for " + what + " of " + scoreId, manifest.SongId, manifest.CatalogueRevision);
            if (string.IsNullOrWhiteSpace(claim.Evidence))
                throw new MusicCatalogueException("missing rights evidence for " + what + " of " + scoreId, manifest.SongId, manifest.CatalogueRevision);
            // A null territory becomes empty. After trimming, empty, "unresolved" and "unknown" in
            // any letter case are all refused.
            string territory = (claim.Territory ?? "").Trim();
            if (territory.Length == 0 || territory.Equals("unresolved", System.StringComparison.OrdinalIgnoreCase) || territory.Equals("unknown", System.StringComparison.OrdinalIgnoreCase))
                throw new MusicCatalogueException("unresolved territory for " + what + " of " + scoreId, manifest.SongId, manifest.CatalogueRevision);
        }

        /// <summary>The effective license is the lower of the composition's and the arrangement's.</summary>
        private static License CombineLicense(MusicRightsRecord rights)
        {
            License composition = MusicRightsKinds.ToLicense(rights.Composition.Kind);
            License arrangement = MusicRightsKinds.ToLicense(rights.Arrangement.Kind);
            // The comparison uses the License enum's order, so the smaller of the two values is
            // returned. Equal values return the arrangement's.
            return composition < arrangement ? composition : arrangement;
        }

        private static void ValidateApproval(MusicManifest manifest, MusicArrangementManifest spec, MusicArrangementApproval approval, string xmlSha, string optionsSha)
        {
            // The parser revision must match exactly, case included. A mismatch raises the same
            // message as a digest failure.
            if (!string.Equals(approval.ParserVersion, ParserVersion, System.StringComparison.Ordinal))
                throw new MusicCatalogueException("invalid approval digest for " + spec.ScoreId, manifest.SongId, manifest.CatalogueRevision);
            // Comparison ignores case, so an upper-case digest in the approval still matches the
            // lower-case computed one. HexEquals fails on a null or empty approval field.
            if (!HexEquals(approval.XmlSha256, xmlSha) || !HexEquals(approval.OptionsSha256, optionsSha))
                throw new MusicCatalogueException("invalid approval digest for " + spec.ScoreId, manifest.SongId, manifest.CatalogueRevision);
            // The PDF and MIDI digests are only checked for form here: 64 hexadecimal characters
            // in either case. No file is hashed for them.
            if (!IsSha256Hex(approval.PdfSha256) || !IsSha256Hex(approval.MidiSha256))
                throw new MusicCatalogueException("invalid approval digest for " + spec.ScoreId, manifest.SongId, manifest.CatalogueRevision);
        }

        /// <summary>
        /// The deterministic catalogue digest: LF-delimited UTF-8 tokens - schema
        /// version, revision, ids, title, canonical path, sorted aliases, parser
        /// version, and per arrangement score id, kind, and release digests.
        /// Independent of file timestamps, directory enumeration order, and platform newline.
        /// </summary>
        public static string ComputeDigest(MusicManifest manifest, IReadOnlyList<MusicArrangementFiles> arrangements, MusicProvenance provenance)
        {
            StringBuilder builder = new StringBuilder();
            // Each token ends with a bare LF, so the platform newline never enters the hashed
            // text.
            builder.Append(manifest.SchemaVersion).Append('\n');
            builder.Append(manifest.CatalogueRevision).Append('\n');
            builder.Append(manifest.SongId).Append('\n');
            builder.Append(manifest.ArtistId).Append('\n');
            builder.Append(manifest.Title).Append('\n');
            builder.Append(NormalizePagePath(manifest.CanonicalPagePath)).Append('\n');
            // Aliases are normalized and sorted ordinally, so reordering them or writing "/x/"
            // instead of "x" leaves the digest unchanged.
            foreach (string alias in System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Select(manifest.LegacyPageAliases ?? new List<string>(), NormalizePagePath), delegate (string a) { return a; }, System.StringComparer.Ordinal))
                builder.Append(alias).Append('\n');
            // The provenance record's own ParserVersion is hashed here, not the per-approval
            // values.
            builder.Append(provenance.ParserVersion).Append('\n');
            // Sorting by score id makes the digest independent of the manifest's arrangement
            // order.
            foreach (MusicArrangementFiles arrangement in System.Linq.Enumerable.OrderBy(arrangements, delegate (MusicArrangementFiles a) { return a.Spec.ScoreId; }, System.StringComparer.Ordinal))
            {
                builder.Append(arrangement.Spec.ScoreId).Append('\n');
                // The kind is written as its integer value, not its name.
                builder.Append((int)arrangement.Spec.Kind).Append('\n');
                builder.Append(arrangement.XmlSha256).Append('\n');
                builder.Append(arrangement.OptionsSha256).Append('\n');
                builder.Append(arrangement.Approval.PdfSha256).Append('\n');
                builder.Append(arrangement.Approval.MidiSha256).Append('\n');
            }
            // The result is 64 lower-case hexadecimal characters, the same form as the file
            // digests.
            return Sha256Hex(Encoding.UTF8.GetBytes(builder.ToString()));
        }

        /// <summary>The stored literal page path, normalized: trimmed of whitespace and
        /// slashes, relative, and without "..". Score lookup must reproduce this exactly.</summary>
        public static string NormalizePagePath(string path)
        {
            // Example: " /songs/a/ " becomes "songs/a". Inner slashes are kept.
            string trimmed = (path ?? "").Trim().Trim('/');
            if (trimmed.Length == 0) throw new MusicCatalogueException("empty page path");
            // Any "..", even inside a segment such as "a..b", is refused. The rooted check looks
            // at the original input, not the trimmed one.
            if (trimmed.IndexOf("..", System.StringComparison.Ordinal) >= 0 || System.IO.Path.IsPathRooted(path))
                throw new MusicCatalogueException("page path outside work scope");
            return trimmed;
        }

        /// <summary>Resolves a manifest path safely inside the work directory. A target
        /// that is a reparse point is refused.</summary>
        public static string ResolveInside(string workDir, string relative, string workId = null, uint revision = 0)
        {
            // The work id and revision are optional, so callers without a manifest still get an
            // exception.
            if (string.IsNullOrWhiteSpace(relative)) throw new MusicCatalogueException("empty relative path", workId, revision);
            string normalizedSeparators = relative.Replace('\\', '/');
            // Both the original and the slash-converted form are tested, so a backslash-rooted
            // path is refused on either platform style.
            if (System.IO.Path.IsPathRooted(relative) || System.IO.Path.IsPathRooted(normalizedSeparators))
                throw new MusicCatalogueException("path outside the work directory", workId, revision);
            foreach (string segment in normalizedSeparators.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                // Segment checks after splitting on '/' catch "a/../b" and "./x" before any full
                // path is built. Empty segments from doubled slashes are skipped.
                if (segment == "." || segment == "..") throw new MusicCatalogueException("path outside the work directory", workId, revision);
            }
            string root = System.IO.Path.GetFullPath(workDir);
            // The full path is built from the original relative string, and the prefix check below
            // confirms it still lies under the root.
            string full = System.IO.Path.GetFullPath(System.IO.Path.Combine(root, relative));
            string prefix = root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(), System.StringComparison.Ordinal) ? root : root + System.IO.Path.DirectorySeparatorChar;
            // A path equal to the root is allowed along with anything below it.
            if (!full.StartsWith(prefix, System.StringComparison.Ordinal) && !string.Equals(full, root, System.StringComparison.Ordinal))
                throw new MusicCatalogueException("path outside the work directory", workId, revision);
            // The attribute test runs only when the target exists. A missing target is returned so
            // the caller raises its own "missing" error.
            if (File.Exists(full) || Directory.Exists(full))
            {
                if ((File.GetAttributes(full) & System.IO.FileAttributes.ReparsePoint) != 0)
                    throw new MusicCatalogueException("path outside the work directory", workId, revision);
            }
            return full;
        }

        public static string Sha256File(string path)
        {
            // The whole file is read into memory before hashing.
            return Sha256Hex(File.ReadAllBytes(path));
        }

        /// <summary>Lower-case hexadecimal SHA-256.</summary>
        public static string Sha256Hex(byte[] bytes)
        {
            using (SHA256 hash = SHA256.Create())
            {
                byte[] digest = hash.ComputeHash(bytes);
                StringBuilder builder = new StringBuilder(digest.Length * 2);
                // Each of the 32 digest bytes becomes two lower-case hex characters, giving 64 in
                // all.
                for (int i = 0; i < digest.Length; i++) builder.Append(digest[i].ToString("x2"));
                return builder.ToString();
            }
        }

        private static bool IsSha256Hex(string value)
        {
            // Null, empty or any length other than 64 fails before the character scan.
            if (string.IsNullOrEmpty(value) || value.Length != DigestLength) return false;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                // Upper-case hexadecimal is accepted here, matching the case-insensitive
                // HexEquals.
                bool hex = (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
                if (!hex) return false;
            }
            return true;
        }

        /// <summary>Case-insensitive digest comparison.</summary>
        private static bool HexEquals(string a, string b) { return !string.IsNullOrEmpty(a) && a.Equals(b, System.StringComparison.OrdinalIgnoreCase); }

        private static void RequireId(string value, string name, MusicManifest manifest)
        {
            if (string.IsNullOrWhiteSpace(value)) throw new MusicCatalogueException("missing " + name, manifest.SongId, manifest.CatalogueRevision);
            // Slashes, backslashes and spaces are refused so an id cannot be mistaken for a path.
            if (value.IndexOfAny(new char[] { '/', '\\', ' ' }) >= 0) throw new MusicCatalogueException("invalid " + name, manifest.SongId, manifest.CatalogueRevision);
        }
    }

    /// <summary>A catalogue failure naming the work and revision.</summary>
    public class MusicCatalogueException : System.Exception
    {
        /// <summary>
        /// These may be null and 0 when the failure happens before a manifest is known.
        /// </summary>
        public string WorkId { get; }
        public uint Revision { get; }
        public MusicCatalogueException(string message, string workId = null, uint revision = 0)
            : base(Format(message, workId, revision)) { WorkId = workId; Revision = revision; }
        private static string Format(string message, string workId, uint revision)
        {
            if (string.IsNullOrEmpty(workId)) return message;
            // Examples: ("bad", "song1", 3) gives "song1 rev 3: bad", ("bad", "song1", 0) gives
            // "song1: bad", and a null or empty work id gives just "bad".
            return revision != 0 ? workId + " rev " + revision + ": " + message : workId + ": " + message;
        }
    }
}
