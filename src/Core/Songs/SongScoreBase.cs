/*
 * Holds the fields shared by classes built on it, such as Song: title, description, genre flags,
 * classification, owner, cover image, soft deletion and sharing license.
 */
using System;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Files;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using FenreVex.Data;
using Veldetro.Core.Sounds;
using Veldetro.Core.Users;

namespace Veldetro.Core.Songs;

[ApiIndex(nameof(DeletedAt), nameof(License), nameof(UserId), nameof(Genres), nameof(Title), nameof(About))]
public abstract class SongScoreBase : ModelId, ISoftDelete, IMightHaveCoverImageFile, ICardItem
{
	public const int MaxTitleLength = 128;

	[MaxLength(MaxTitleLength)]
	public string Title { get; set; }

	[MaxLength(160)]
	public string About { get; set; }

	[NotMapped, OutputIgnore, JsonIgnore]
	public string AttributionLine => null;

	[OutputIgnore, JsonIgnore]
	public MusicGenre Genres { get; set; }

	/// <summary>
	/// Genres is left out of JSON and output, so this unmapped number is the form that carries
	/// genres; setting it writes straight through to Genres.
	/// </summary>
	[NotMapped]
	public ulong GenreVal
	{
		get => (ulong)Genres;
		set => Genres = (MusicGenre)value;
	}

	[ApiDocs("[DB] is it music, or something else?")]
	public SongClassification Classification { get; set; }

	public TuneUser User { get; set; }

	[ForeignKey(nameof(User)), MaxLength(255), ApiFormat("Full")]
	public string UserId { get; set; }

	[MaxLength(235)]
	public string CoverImageFileId { get; set; }

	public DataFile CoverImageFile { get; set; }

	[ApiFormat("Score", "Lite", "Full")]
	public Task<DataFile> GetCoverImageFile() =>
		ResolveLocalId<DataFile>(nameof(CoverImageFile)).Optional();

	/// <summary>
	/// Song overrides this with a path built from its id; here it is null whenever no cover file is
	/// loaded.
	/// </summary>
	public virtual string CoverImagePath => CoverImageFile?.PublicPath;
	public DateTime? DeletedAt { get; set; }

	[ApiDocs("[DB] the sharing license (public/private)")]
	public License License { get; set; } = License.Private;
}
