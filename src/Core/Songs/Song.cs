using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Files;
using Veldetro.Core.Songs.Scores;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Observability;
using Veldetro.Core.Sounds;
using Veldetro.Core.Users;

namespace Veldetro.Core.Songs;

[ApiDocs("Top level concept of a song; one per song... may have multiple variants")]
[Table("Songs")]
[ApiIndex(nameof(DeletedAt), nameof(Classification), nameof(CreatedAt), nameof(Id))]
public class Song : SongScoreBase, IAmLicensed, ICreatedAt
{
	[ApiParent(nameof(Veldetro.Core.Songs.Scores.Score.Song), null, ApiDeleteBehavior.Cascade)]
	public List<Veldetro.Core.Songs.Scores.Score> Scores { get; set; } = new();

	public override string CoverImagePath => $"media/songs/{Id}/{Id}_cover.png";

	/// <summary>
	/// Every version the reader is allowed to see: deleted versions, private or hidden work of
	/// other people and versions the version gate holds back are left out.
	/// </summary>
	[ApiDocs("Get all versions of song")]
	[ApiFormat("Score", "Lite")]
	public async Task<Veldetro.Core.Songs.Scores.Score[]> GetScores()
	{
		var userId = Context.CurrentIdentity?.IZUser?.Id;
		var admin  = ScoreVersionGate.IsAdmin(Context);
		// Deleted versions are filtered in the query; PresentScores drops them again for lists
		// loaded some other way.
		var scores = await this.ResolveArray<Veldetro.Core.Songs.Scores.Score>(Id, nameof(Scores), "SongId", null,
			q => DataModelLoader.Filter(q, s => s.DeletedAt == null));
		return PresentScores(scores, userId, admin);
	}

	/// <summary>
	/// Applies the reading rules to versions already loaded. A catalogue song keeps only its
	/// first editions; everything else keeps every readable version.
	/// </summary>
	public Veldetro.Core.Songs.Scores.Score[] PresentScores(IEnumerable<Veldetro.Core.Songs.Scores.Score> scores,
		string userId, bool admin)
	{
		var visible = SongScoreExtensions.ReadableScores(scores, userId, admin);
		// This must match ForSearchCard, so that a song card and the song itself show the same
		// editions.
		if (Classification != SongClassification.Exercise && IsCatalogueManaged)
		{
			// A catalogue song shows at most its first three public editions.
			Scores = SongScoreExtensions.CapCatalogueVariants(visible, out _).ToList();
			return Scores.ToArray();
		}
		// Exercises and songs outside the catalogue keep every readable edition.
		foreach (var score in visible) LicenseExtensions.EnsureLicenseReadPermissions(score);
		return visible.ToArray();
	}

	public DateTime CreatedAt { get; set; }

	public ExerciseKind ExerciseKind { get; set; }

	/// <summary>Fingerprint of the catalogue package this song came from.</summary>
	[InputIgnore]
	[MaxLength(64)]
	public string CatalogueDigest { get; set; }

	/// <summary>Revision of the catalogue package this song came from.</summary>
	[InputIgnore]
	public uint CatalogueRevision { get; set; }

	/// <summary>Where the sheet music image for this song comes from.</summary>
	public string GetSheetMusicPath()
	{
		// An exercise keeps its pages under its own path.
		if (Classification == SongClassification.Exercise) return $"exercises/{Id}";
		// Admin is passed as false, so the page path follows what an ordinary reader may see.
		var scores = SongScoreExtensions.ReadableScores(Scores, Context.CurrentIdentity?.IZUser?.Id, false);
		// Prefer a version that has pages.
		var paged = scores.FirstOrDefault(s => !string.IsNullOrWhiteSpace(s.PageId));
		// A version with pages wins over the order of the list; otherwise the first version with a
		// path is used.
		if (paged != null) return paged.PageId;
		foreach (var score in scores)
		{
			var path = score.GetSheetMusicPath();
			if (path != null) return path;
		}

		return null;
	}

	/// <summary>
	/// Whether this song came from the catalogue, as opposed to an import from a score file.
	/// Only that kind of song is shown as a few editions rather than as all of them.
	/// </summary>
	[NotMapped, InputIgnore, OutputIgnore]
	public bool IsCatalogueManaged => CatalogueRevision > 0 || !string.IsNullOrEmpty(CatalogueDigest);

	public void AssignParents()
	{
		foreach (var score in Scores) score.AssignParents();
	}

	/// <summary>
	/// Parents are set again after reading, since deserialised scores do not point back to their
	/// song.
	/// </summary>
	public override void OnDeserialized(IZContext context)
	{
		base.OnDeserialized(context);
		AssignParents();
	}
}
