using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using Veldetro.Core.Api;
using Veldetro.Core.Files;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Songs.Composition;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Sources;
using Veldetro.Core.Time;
using Veldetro.Core.WebPages;
using Veldetro.Core.Users.Songs;
using FenreVex.Data;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// A Score is one version of a Song, created by some Artist(s)
    /// </summary>
    [ApiDocs("A Score is one version of a Song, created by some Artist(s)")]
    [Table("Scores")]
    [ApiIndex(nameof(Slug), nameof(License))]
    [ApiIndex(nameof(ArtistSlug), nameof(Slug), nameof(License))]
    [ApiIndex(nameof(PageId), nameof(DeletedAt), nameof(ArrangementKind), nameof(Id))]
    [ApiIndex(nameof(SongId), nameof(DeletedAt), nameof(ArrangementKind), nameof(Id))]
    [ApiIndex(nameof(UserId))]
    [ApiIndex(nameof(UserId), nameof(Title), nameof(Id))]
    [ApiIndex(nameof(UserId), nameof(DeletedAt), nameof(CreatedAt), nameof(Id))]
    [ApiIndex(
        nameof(Classification),
        nameof(DeletedAt),
        nameof(UpdatedAt),
        nameof(Id))]
    public class Score : SongScoreBase, IAmLicensed, IBeatDuration, ITimeStampData, IUrlSlug, IScore, ICardItem
    {
        /// <summary>
        /// [DB] DURABLE — Stable URL segment scoped under ArtistSlug.
        /// </summary>
        [MaxLength(255)]
        public string Slug { get; set; }

        /// <summary>
        /// Call after Title, Subtitle, License or Credits change so that Slug and ArtistSlug follow
        /// them.
        /// </summary>
        public void UpdateSlug()
        {
            // licensed scores keep their id as the slug
            if (License >= LicenseTypes.Requested)
            {
                // Licensed scores keep their Id as the slug, so the URL does not depend on the
                // title.
                Slug = Id;
            }
            else
            {
                Slug = StringUtils.Slugify(Title);
                // The subtitle is appended only while the total stays clearly under the
                // 255-character Slug limit.
                if (!string.IsNullOrWhiteSpace(Subtitle) && Slug.Length + Subtitle.Length < 250)
                {
                    Slug += "-" + StringUtils.Slugify(Subtitle);
                }
            }

            // Without Credits the ArtistSlug already stored is left unchanged.
            if (Credits != null)
            {
                ArtistSlug = Credits.PrimaryArtistSlug;
            }
        }

        /// <summary>
        /// [DB] DURABLE — Primary artist slug shared with song detail URLs.
        /// </summary>
        [MaxLength(64)]
        public string ArtistSlug { get; set; }

        public string GetFullSlug(string join = "/")
        {
            // A null ArtistSlug becomes "unknown", so the result always has two segments.
            string artistFolder = ArtistSlug ?? "unknown";
            return $"{artistFolder}{join}{Slug}";
        }

        /// <summary>
        /// A committed catalogue page wins; otherwise the path is built from the artist and score
        /// slugs, and null is returned if either is missing.
        /// </summary>
        public string GetSheetMusicPath()
        {
            if (!string.IsNullOrWhiteSpace(PageId))
            {
                return PageId;
            }

            if (ArtistSlug != null && Slug != null)
            {
                return $"sheet-music/{ArtistSlug}/{Slug}/piano";
            }

            return null;
        }

        [ApiDocs("[DB] a second line of the title, i.e`., for movement numbers")]
        [MaxLength(128)]
        public string Subtitle { get; set; }

        private static readonly Regex NamesAMovement =
            new Regex(@"\bmovement\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// Display title for score UIs: stored work title plus subtitle when the subtitle
        /// names a movement/section and the base title does not already include it.
        /// </summary>
        public static string WorkTitle(string title, string subtitle)
        {
            // A null or blank subtitle gives back the bare title.
            string sub = subtitle?.Trim() ?? "";
            // The subtitle is appended only when it contains the word "movement" and the title
            // does not already include it, ignoring case.
            if (sub.Length == 0 || !NamesAMovement.IsMatch(sub) ||
                 title.IndexOf(sub, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return title;
            }
            return title + ", " + sub;
        }

        [ApiDocs("[DB] when a Song has multiple parts/exercises/etc., this distinguishes each")]
        public ushort MovementNumber { get; set; }

        /// <summary>
        /// [DB] ORGANIZATIONAL — A score with a smaller skill level is more appropriate for
        /// an instrument learner who has not yet reached that level
        /// </summary>
        public SkillLevel? SkillLevel { get; set; }

        /// <summary>
        /// [DB] ORGANIZATIONAL — A score with a higher popularity is more appropriate for
        /// songs with broad interest
        /// </summary>
        public short? Popularity { get; set; }

        /// <summary>
        /// [DB] ORGANIZATIONAL — A score with higher difficulty is more appropriate for skilled
        /// musicians with some amount of practice
        /// </summary>
        public short? Difficulty { get; set; }

        /// <summary>
        /// [DB/API] ORGANIZATIONAL — catalogue page role of this arrangement
        /// (Unspecified unless assigned).
        /// </summary>
        [InputIgnore]
        [ApiFormat(null, "Score", "Lite", "Full")]
        public ScoreArrangementKind ArrangementKind { get; set; }

        /// <summary>
        /// Null when there are no Credits or no artist credits.
        /// </summary>
        public SongCredits.Artist PrimaryArtist => Credits?.ArtistCredits.FirstOrDefault()?.Artist;

        [ApiParent(nameof(Score))]
        public Credits Credits { get; set; }

        [ApiFormat("Full")]
        public Task<Credits> GetCredits()
        {
            return ResolveLocalId<Credits>(nameof(Credits)).Optional();
        }

        /// <summary>
        /// [DB] DURABLE — Catalogue page that exposes this score.
        /// </summary>
        [InputIgnore]
        public WebPageContent Page { get; set; }

        /// <summary>
        /// [DB] DURABLE — Primary key of the catalogue WebPageContent row when the page is committed.
        /// </summary>
        [MaxLength(200)]
        [ApiFormat(null, "Score", "Lite", "Full")]
        [InputIgnore]
        public string PageId { get; set; }

        [ApiFormat("Score", "Full")]
        public Task<WebPageContent> GetPage()
        {
            return ResolveLocalId<WebPageContent>(nameof(Page)).Optional();
        }

        /// <summary>
        /// [DB] which logical song composition this arrangement belongs to
        /// </summary>
        [ApiDocs("[DB] the song which this refers to")]
        public Song Song { get; set; }

        /// <summary>
        /// [DB] Song.Uuid for the work this arrangement belongs to
        /// </summary>
        [MaxLength(128)]
        public string SongId { get; set; }

        /// <summary>
        /// Max throws when Parts is empty.
        /// </summary>
        [JsonIgnore]
        [InputIgnore]
        [OutputIgnore]
        public long BeatDuration => Parts.Max(m => m.BeatDuration);

        [ApiDocs("Get all versions of song")]
        [ApiFormat(null, "Score", "Lite")]
        public Task<ScorePart[]> GetParts()
        {
            // Deleted scores report no parts, and the license check is then skipped.
            if (DeletedAt.HasValue)
            {
                return Task.FromResult(Array.Empty<ScorePart>());
            }

            this.EnsureLicenseReadPermissions();

            // Composition scores load their parts in one batch keyed by ScoreId; the in-memory
            // part whose Id matches the released version is passed as the starting value.
            if (FileId?.Contains("/compositions/") ?? false)
            {
                // With no released version, the empty id matches no in-memory part.
                string activeId = ReleasedVersionNumber.HasValue
                    ? CompositionNames.PartId(ReleasedVersionNumber.Value)
                    : "";

                return Context.Resolver.LoadArray<string, ScorePart>(
                    "compositionParts",
                    async keys =>
                        (await ItemsAsQueryable<ScorePart, string>(t => keys.Contains(t.ScoreId)).ToListAsync())
                            .ToLookup(s => s.ScoreId),
                    Id,
                    Parts.Where(p => p.Id == activeId).ToList());
            }

            return this.ResolveArray<ScorePart>(Id, nameof(Parts), "ParentUuid");
        }

        /// <summary>
        /// True when a Bass part has swing in a tempo, or has a pitched note that is not on an even
        /// subdivision of the beat.
        /// </summary>
        [OutputIgnore]
        [NotMapped]
        public bool HasSwungBacking => Parts
            .Where(p => p.Name == "Bass")
            .Any(p => p.Tempos.Any(t => t.SwingDelay > 0) ||
                p.Staves
                    .SelectMany(s => s.Measures)
                    .SelectMany(m => m.Marks)
                    .SelectMany(m => m.Notes)
                    .Any(n => n.Pitch != null &&
                         n.BeatNumber % Math.Max(1, p.GetTempo(n.BeatNumber).Divisions / 2) != 0));

        public ScorePart GetPianoPart()
        {
            // Falls back to the first part when there is no piano part, and to null when Parts is
            // empty.
            return Parts.FirstOrDefault(p => p.Instrument == InstrumentType.Piano) ?? Parts.FirstOrDefault();
        }

        public bool HasPlayableGraph(InstrumentType instrument)
        {
            return Parts.FirstOrDefault(p => p.Instrument == instrument)?.HasPlayableGraph() ?? false;
        }

        /// <summary>
        /// The name and slug take a numeric suffix, counting up until neither is in use (a part
        /// renamed since keeps its slug), so a second piano part becomes "Piano1".
        /// </summary>
        public ScorePart CreatePart(InstrumentType it)
        {
            string slug = StringUtils.Slugify(it.ToString());
            string partSlug = slug;
            string title = StringUtils.ToProperTitle(it);
            string name = title;

            int ndx = 0;
            while (Parts.Any(p => p.Name == name || p.Id == partSlug))
            {
                ndx++;
                partSlug = slug + ndx;
                name = title + ndx;
            }

            var part = CreateChildModelId<ScorePart, string>(partSlug);
            part.Instrument = it;
            part.Name = name;
            return part;
        }

        /// <summary>
        /// Created parts point back to this score so that their Uuid can be derived from it.
        /// </summary>
        public override TData CreateChildModelId<TData, TChildKey>(TChildKey id)
        {
            var data = base.CreateChildModelId<TData, TChildKey>(id);
            if (data is ScorePart spData)
            {
                spData.Score = this;
                spData.ScoreId = Id;
            }

            return data;
        }

        public void AssignParents()
        {
            foreach (var part in Parts)
            {
                part.Score = this;
                part.ScoreId = Id;
                part.AssignParents();
            }
        }

        /// <summary>
        /// Deserialized parts do not carry back-references, so these are restored after loading.
        /// </summary>
        public override void OnDeserialized(IZContext context)
        {
            base.OnDeserialized(context);
            AssignParents();
        }

        /// <summary>
        /// Every part is validated, even after one fails.
        /// </summary>
        public bool Validate()
        {
            bool valid = true;
            foreach (var part in Parts)
            {
                if (!part.Validate())
                {
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>
        /// Clears everything that IsCatalogueManaged checks, so afterwards it reads false.
        /// </summary>
        public void StripCatalogueAssignment()
        {
            ArrangementKind = ScoreArrangementKind.Unspecified;
            PageId = null;
            Page = null;
        }

        [NotMapped]
        [InputIgnore]
        [OutputIgnore]
        public bool IsCatalogueManaged =>
            ArrangementKind != ScoreArrangementKind.Unspecified || !string.IsNullOrEmpty(PageId);

        public List<ScorePart> Parts { get; set; } = new List<ScorePart>();

        public List<UserSetList> SetLists { get; set; } = new List<UserSetList>();

        [ApiAuthorize(ZPolicy.None, ZUserRole.Admin)]
        public Task<ScoreSource> GetSource()
        {
            return ResolveLocalId<ScoreSource>(nameof(Source)).Optional();
        }

        [MaxLength(128)]
        [ForeignKey(nameof(Source))]
        [ApiAuthorize(ZPolicy.None, ZUserRole.Admin)]
        [ApiFormat("Full")]
        public string SourceId { get; set; }

        [OutputIgnore]
        public ScoreSource Source { get; set; }

        [ApiAuthorize(ZPolicy.None, ZUserRole.Admin)]
        public Files.DataFile File { get; set; }

        [ApiAuthorize(ZPolicy.None, ZUserRole.Admin)]
        [ForeignKey(nameof(File))]
        [MaxLength(235)]
        [ApiFormat("Full")]
        public string FileId { get; set; }

        /// <summary>
        /// Catalogue/library revision number baked into FileId for composition scores.
        /// </summary>
        public uint? ReleasedVersionNumber { get; set; }

        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Storage path for a score's uploaded source file.
        /// </summary>
        public static string SourceFileIdFor(string scoreId) => $"scores/{scoreId}/source";

        public DateTime? UpdatedAt { get; set; }

        public DateTime? GeneratedAt { get; set; }
    }
}
