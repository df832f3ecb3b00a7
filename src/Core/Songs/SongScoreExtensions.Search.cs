/*
 * Builds search queries for scores and songs. Filter applies the shared visibility rules and the
 * optional text, genre and classification conditions, then each SearchQuery adds an instrument
 * condition and orders by title. The score overload also passes every row through
 * ScoreVersionGate.
 */
using System;
using System.Linq;
using Veldetro.Core.Songs.Args;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs;

public static partial class SongScoreExtensions
{
	public static IQueryable<Score> SearchQuery(IQueryable<Score> q, SearchSongsArgs args, string curUserId,
		bool isAdmin)
	{
		q = Filter(q, args, curUserId)
			.Where(s => ScoreVersionGate.Allows(s, curUserId, isAdmin));
		var instruments = args?.Instruments;
		if (instruments != null && instruments.Count > 0)
			q = q.Where(s => s.Parts.Any(p => instruments.Contains(p.Instrument)));
		return q.OrderBy(s => s.Title);
	}

	public static IQueryable<Song> SearchQuery(IQueryable<Song> q, SearchSongsArgs args, string curUserId,
		bool isAdmin)
	{
		q = Filter(q, args, curUserId);
		var instruments = args?.Instruments;
		// A song matches only through a non-deleted score that has a part on a listed instrument.
		if (instruments != null && instruments.Count > 0)
			q = q.Where(song => song.Scores.Any(s => s.DeletedAt == null
				&& s.Parts.Any(p => instruments.Contains(p.Instrument))));
		return q.OrderBy(s => s.Title);
	}

	private static IQueryable<T> Filter<T>(IQueryable<T> q, SearchSongsArgs args, string curUserId)
		where T : SongScoreBase
	{
		// A null or empty caller id owns nothing, so only rows at Public or higher that are not
		// Hidden pass.
		var owned = !string.IsNullOrEmpty(curUserId);
		q = q.Where(s => s.DeletedAt == null
			&& (s.License >= License.Public || (owned && s.UserId == curUserId))
			&& (s.Classification != SongClassification.Hidden || (owned && s.UserId == curUserId)));

		var text = args?.Query?.Trim();
		if (!string.IsNullOrEmpty(text))
			q = q.Where(s => (s.Title != null && s.Title.Contains(text, StringComparison.OrdinalIgnoreCase))
				|| (s.About != null && s.About.Contains(text, StringComparison.OrdinalIgnoreCase)));

		var genres = args?.Genres;
		if (genres != null && genres.Count > 0)
		{
			// ORs the chosen genres into one mask, and a row passes on any shared bit: values 2
			// and 8 give mask 10, and a row with 24 passes because 24 & 10 = 8.
			var mask = genres.Aggregate(0UL, (m, g) => m | (ulong)g);
			q = q.Where(s => ((ulong)s.Genres & mask) != 0);
		}

		var classifications = args?.Classifications;
		if (classifications != null && classifications.Count > 0)
			q = q.Where(s => classifications.Contains(s.Classification));
		return q;
	}
}
