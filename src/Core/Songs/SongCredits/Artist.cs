/*
 * Stores artists for credits in the Artists table. An artist is built either from a plain name,
 * whose id is the slug of the name, or from a WellKnownArtist, whose fields are copied and which
 * is linked back to the new artist. Aliases are kept as one packed comma-separated column and
 * exposed as a list that is unpacked on demand. The linked page and cover image are resolved
 * through their local ids, and SearchForArtist finds an artist by alias.
 */
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Files;
using Veldetro.Core.WebPages;
using FenreVex.Data;

namespace Veldetro.Core.Songs.SongCredits
{
    /// <summary>
    /// An Artist include those of a song, or may be unknown.
    /// </summary>
    [Table("Artists")]
    [ApiIndex(nameof(Name))]
    [ApiIndex(nameof(AliasesArr))]
    [ApiDocs("Contains ultimate attribution for songs/scores to established Artists")]
    public class Artist : ModelId, IIAmArtist, ICardItem, IItemizable<string>
    {
        public const int MaxArtistLength = 64;
        public const string UnknownArtist = "unknown";

        [Key]
        [MaxLength(MaxArtistLength)]
        public override string Id { get; set; }

        [MaxLength(MaxArtistLength)]
        public string Name { get; set; }

        public string Title => Name;

        public string? CoverImagePath => CoverImageFile?.PublicPath;

        [MaxLength(160)]
        public string? About { get; set; }

        public short Popularity { get; set; }

        public short? StartYear { get; set; }
        public short? EndYear { get; set; }

        [OutputIgnore]
        public ArtistFlag Flags { get; set; }

        [NotMapped]
        public uint FlagVal
        {
            // Exposes the flag bits as a plain number, with a direct cast each way.
            get => (uint) Flags;
            set => Flags = (ArtistFlag) value;
        }

        [MaxLength(768)]
        [Column("Aliases")]
        public string AliasesArr { get; set; } = "";

        private List<string>? _aliases;

        [NotMapped]
        public List<string> Aliases
        {
            // Unpacks on the first read and caches the list, so a later direct write to AliasesArr
            // does not show here; assign through Aliases to keep both in step.
            get => _aliases ?? (_aliases = Packing.UnpackList<string>(AliasesArr, ","));
            set
            {
                // An empty list is stored as an empty string rather than as a packed value.
                AliasesArr = value.Any() ? Packing.PackList(value, ",") : "";
                _aliases = value;
            }
        }

        [OutputIgnore]
        [NotMapped]
        public WellKnownArtist? SourceArtist { get; set; }

        /// <summary>
        /// Content is a URL path
        /// </summary>
        [ApiParent(nameof(Artist), null, ApiDeleteBehavior.Cascade)]
        public WebPageContent? Page { get; set; }

        /// <summary>
        /// A webPage human readable Id
        /// </summary>
        [ApiFormat(ApiResultFormat.Full)]
        [MaxLength(200)]
        public string? PageId { get; set; }

        [ApiFormat(ApiResultFormat.Full)]
        public Task<WebPageContent?> GetPage() => ResolveLocalId<WebPageContent>(nameof(Page)).Optional();


        /// <summary>
        /// Content is a local file path within veldetro_data/image
        /// </summary>
        [MaxLength(235)]
        public string? CoverImageFileId { get; set; }

        public DataFile? CoverImageFile { get; set; }

        [ApiFormat(ApiResultFormat.Score)]
        public Task<DataFile?> GetCoverImageFile() => ResolveLocalId<DataFile>(nameof(CoverImageFile)).Optional();


        public Artist()
        {
        }

        public Artist(IZContext context, string name)
            : base(context)
        {
            // A 70-character name keeps its first 64 characters. A 64-character name goes through
            // Substring(0, 64) and comes back unchanged.
            Name = name.Length < MaxArtistLength ? name : name.Substring(0, MaxArtistLength);
            // The id is the slug of the already truncated name, so two names that differ only
            // after the cut get the same id.
            Id = StringUtils.Slugify(Name);
        }

        public Artist(IZContext context, WellKnownArtist wka)
            : base(context)
        {
            Name = wka.ProperName;
            Id = wka.Id;
            Aliases = wka.Aliases;
            Flags = wka.Flags;
            Popularity = wka.Popularity;
            StartYear = wka.StartYear;
            EndYear = wka.EndYear;
            SourceArtist = wka;
            // Links both ways, so code holding the well-known entry can reach the model built from
            // it.
            wka.Artist = this;
        }

        public static async Task<Artist?> SearchForArtist(IZContext context, string name)
        {
            // The lowercased name is wrapped in commas so it must match a whole comma-bounded
            // entry in the packed aliases, not part of a longer alias.
            string q = ',' + name.ToLowerInvariant() + ',';

            return await context.QueryFor<Artist>().Filter(a => a.AliasesArr.Contains(q)).LoadDataModelAsync();
        }

    }
}
