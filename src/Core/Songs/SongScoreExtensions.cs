using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Api;
using IZ.Core.Data;
using Veldetro.Core.Songs.Args;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs;

public static partial class SongScoreExtensions
{
	public static IZQueryable<Score> Search(this IZQueryable<Score> q, SearchSongsArgs searchArgs,
		string curUserId = null, bool isAdmin = false)
	{
		return SearchQuery(q.Fetch(_ => _.Parts), searchArgs, curUserId, isAdmin).AsZQueryable(q.QueryProvider);
	}

	public static IZQueryable<Song> Search(this IZQueryable<Song> q, SearchSongsArgs searchArgs,
		string curUserId = null, bool isAdmin = false)
	{
		return SearchQuery(q.Fetch(_ => _.Scores).ThenFetch(_ => _.Parts), searchArgs, curUserId, isAdmin)
			.AsZQueryable(q.QueryProvider);
	}

	public static bool IsPublicCatalogueVariant(Score score)
	{
		// Deleted versions, anything below Public and any score without an arrangement kind are
		// never catalogue editions.
		if (score.DeletedAt.HasValue || score.License < License.Public || score.ArrangementKind == default)
			return false;
		// With versioning on, only released editions count.
		return !ScoreVersionGate.IsEnabled || score.ReleasedVersionNumber.HasValue;
	}

	// Public editions by arrangement kind, then by id.
	public static List<Score> OrderCatalogueVariants(IEnumerable<Score> scores) =>
		scores.Where(IsPublicCatalogueVariant)
			.OrderBy(s => ScoreArrangementKinds.DisplayOrder(s.ArrangementKind))
			.ThenBy(s => s.Id, StringComparer.Ordinal)
			.ToList();

	/// <summary>
	/// The public editions in display order, at most three; <paramref name="overflow"/> tells
	/// whether there were more.
	/// </summary>
	public static List<Score> CapCatalogueVariants(IEnumerable<Score> scores, out bool overflow)
	{
		var all = OrderCatalogueVariants(scores);
		// With 5 public editions overflow is true and the first 3 come back; with 3 or fewer, all
		// of them and false.
		overflow = all.Count > 3;
		return all.Count > 3 ? all.GetRange(0, 3) : all;
	}

	/// <summary>
	/// Versions a reader may see among those already loaded: not deleted, licensed to the
	/// reader, not someone else's hidden work, and allowed by the version gate.
	/// </summary>
	public static List<Score> ReadableScores(IEnumerable<Score> scores, string userId, bool isAdmin)
	{
		var result = new List<Score>();
		foreach (var score in scores)
		{
			if (score.DeletedAt != null) continue;
			if (!LicenseAllows(score, userId)) continue;
			// Hidden work from someone else is left out even when its license is public.
			if (score.Classification == SongClassification.Hidden
				&& score.UserId != userId) continue;
			if (!ScoreVersionGate.Allows(score, userId, isAdmin)) continue; // unreleased / not yours
			result.Add(score);
		}

		return result;
	}

	/// <summary>Public work always; a private score only when you own it.</summary>
	public static bool LicenseAllows(Score score, string userId) =>
		score.License >= License.Public || (!string.IsNullOrEmpty(score.UserId) && score.UserId == userId);

	/// <summary>
	/// The editions a search card is built from: exercises and songs outside the catalogue keep
	/// all of them, a catalogue song its first three public editions.
	/// </summary>
	public static Score[] ForSearchCard(Song song, IEnumerable<Score> loaded)
	{
		var all = loaded.ToList();
		if (song.Classification == SongClassification.Exercise || !song.IsCatalogueManaged)
			return all.ToArray();
		return CapCatalogueVariants(all, out _).ToArray();
	}

	// The caller's own versions that are not deleted, newest first, fifty at a time; the
	// createdAt/id cursor continues after the last one already seen.
	public static IQueryable<Score> PageMine(IQueryable<Score> scores, string userId, DateTime? at, string afterId)
	{
		var q = scores.Where(s => s.UserId == userId && s.DeletedAt == null);
		// The cursor only applies when both parts are given; otherwise paging starts from the
		// newest.
		if (at != null && afterId != null)
			q = q.Where(s => s.CreatedAt < at || (s.CreatedAt == at && string.Compare(s.Id, afterId) < 0));

		return q.OrderByDescending(s => s.CreatedAt).ThenByDescending(s => s.Id).Take(50);
	}
}
