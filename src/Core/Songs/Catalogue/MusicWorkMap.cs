/*
 * Scans the sheet-music folder tree under a repository's web pages and builds one family record
 * per song folder that holds a score XML file. Each family then becomes a redirect plan that names
 * a canonical page and lists the other page ids that should redirect to it. Take drives the flow:
 * ReadFamily gathers files and publish flags, duplicate song ids are collected across all
 * families, and only then is Plan called for each, because a plan's status depends on that full
 * list. Everything here only reads files or computes values, and plans are returned as data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IZ.Core.Json;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Core.Songs.Catalogue;
//
// *****************************************************************************
//  @brief Inventory and pure redirect planner for sheet music work roots.
// *****************************************************************************
public static class MusicWorkMap
{
	/// <summary>
	/// Matched exactly and case-sensitively; Take lists these category folders as skipped and reads
	/// no families from them.
	/// </summary>
	public static readonly string[] TheoryCategories = { "music-theory", "piano-chords", "piano-scales" };

	public const string PianoSlug = "piano";
	public const string HowToPlaySlug = "how-to-play";
	/// <summary>
	/// Arrangement endings, tested in the order simplified, advanced, standard by KindFromSlug and
	/// StripArrangementSuffix.
	/// </summary>
	public const string SimplifiedSuffix = "-simplified";
	public const string AdvancedSuffix = "-advanced";
	public const string StandardSuffix = "-standard";

	public static MusicWorkInventory Take(string repoRoot)
	{
		// A missing sheet-music folder yields an empty inventory, not an error.
		string pagesDir = Path.Combine(repoRoot, "Assets", "web_pages");
		string sheetRoot = Path.Combine(pagesDir, "sheet-music");
		var inventory = new MusicWorkInventory();
		if (!Directory.Exists(sheetRoot))
			return inventory;
		// Ordinal ordering keeps families, plans and Find's first match stable across runs; each
		// category folder name is passed to ReadFamily as the artist id.
		foreach (string categoryDir in Directory.GetDirectories(sheetRoot).OrderBy(d => d, StringComparer.Ordinal))
		{
			string category = Path.GetFileName(categoryDir);
			if (IsTheoryCategory(category))
			{
				inventory.TheorySkipped.Add("sheet-music/" + category);
				continue;
			}
			foreach (string songDir in Directory.GetDirectories(categoryDir).OrderBy(d => d, StringComparer.Ordinal))
			{
				MusicWorkFamily? family = ReadFamily(pagesDir, category, Path.GetFileName(songDir), songDir);
				if (family != null)
					inventory.Families.Add(family);
			}
		}

		// Duplicate song ids are ambiguous history (e.g. two arrangements in
		// different work folders). Inventory the FK consumers and HOLD; never
		// delete a Song row.
		foreach (var group in inventory.Families.GroupBy(f => f.SongId, StringComparer.Ordinal))
		{
			// Plan reads this list, so every family must be read before any plan is made.
			if (group.Count() > 1)
				inventory.DuplicateSongIds.Add(group.Key);
		}

		foreach (MusicWorkFamily family in inventory.Families)
			inventory.Plans.Add(Plan(family, inventory.DuplicateSongIds));

		return inventory;
	}

	/// <summary>
	/// @brief Resolve one operator input (work root, piano path, scoreId, song id…).
	/// </summary>
	public static MusicWorkPlan? Find(MusicWorkInventory inventory, string query)
	{
		// A blank or slash-only query returns null.
		string normalized = Normalize(query);
		if (normalized.Length == 0)
			return null;
		foreach (MusicWorkPlan plan in inventory.Plans)
		{
			// The first plan in inventory order matching any of these six ids wins, so a slug or
			// song id shared by several families resolves to the earliest.
			if (string.Equals(plan.CanonicalPageId, normalized, StringComparison.Ordinal) ||
			    string.Equals(plan.Family.WorkRoot, normalized, StringComparison.Ordinal) ||
			    string.Equals(plan.ScoreId, normalized, StringComparison.Ordinal) ||
			    string.Equals(plan.SongId, normalized, StringComparison.Ordinal) ||
			    string.Equals(plan.Family.Slug, normalized, StringComparison.Ordinal) ||
			    string.Equals(plan.Family.PianoPageId, normalized, StringComparison.Ordinal))
				return plan;
		}
		return null;
	}

	/// <summary>
	/// @brief Compose the durable transaction plan for one family.
	/// </summary>
	public static MusicWorkPlan Plan(MusicWorkFamily family,
	                                 IReadOnlyList<string> duplicateSongIds)
	{
		var plan = new MusicWorkPlan
		{
			Family = family,
			ScoreId = family.ScoreId,
			SongId = family.SongId,
			PartId = family.PartId,
			PlayableId = family.PlayableId,
			ArrangementKind = family.ArrangementKind,
			SongRowConsumers = MusicWorkInventory.SongRowConsumers.ToList(),
		};

		plan.CanonicalPageId = CanonicalPageId(family);
		// The work root is promoted when the canonical id equals it, as for every movement or a
		// slug that needs no change; only otherwise can the canonical page be new.
		plan.PromoteWorkRoot = string.Equals(plan.CanonicalPageId, family.WorkRoot, StringComparison.Ordinal);
		plan.CanonicalIsNew = !family.CanonicalPageExists && !plan.PromoteWorkRoot;
		plan.ExtraArrangementsRefused.Add(
			"no unreviewed original/standard/advanced score; keep " + family.ScoreId +
			" as " + family.ArrangementKind);

		// Redirects are listed before any status check, so plans that stop early still carry their
		// aliases.
		foreach (string from in AliasPageIds(family, plan.CanonicalPageId))
		{
			bool pageExists = PageExists(family, from);
			bool wasPublished = PagePublished(family, from);
			plan.Redirects.Add(new MusicWorkRedirect
			{
				FromPageId = from,
				ToPageId = plan.CanonicalPageId,
				PageExists = pageExists,
				KeepPublished = wasPublished,
			});
		}

		// The first failing check decides the status: loop, then shared song id, then unpublished;
		// only a plan passing all three is Ready.
		string? loop = FirstRedirectLoop(plan);
		if (loop != null)
		{
			plan.Status = MusicWorkPlanStatus.RedirectLoop;
			plan.Reason = "redirect loop at " + loop;
			return plan;
		}

		if (duplicateSongIds.Contains(family.SongId))
		{
			plan.Status = MusicWorkPlanStatus.AmbiguousHistory;
			plan.Reason = "song id " + family.SongId +
				" is shared by more than one family; inventory FK consumers and pause. Never delete a Song row.";
			return plan;
		}

		// The how-to-play publish flag plays no part here.
		if (!family.PianoPublished && !family.WorkRootPublished)
		{
			plan.Status = MusicWorkPlanStatus.Unpublished;
			plan.Reason = "draft/unpublished work stays unpublished; no publishedAt on the canonical page";
			return plan;
		}

		// FindLessonRefs only ever stores the piano page id, so a remap is added when that page is
		// a redirect source, e.g. 'sheet-music/a/song/piano → sheet-music/a/song'.
		foreach (string lesson in family.LessonPageRefs)
		{
			if (plan.Redirects.Any(r => r.FromPageId == lesson) ||
			    string.Equals(lesson, family.PianoPageId, StringComparison.Ordinal))
				plan.LessonPageRemaps.Add(lesson + " → " + plan.CanonicalPageId);
		}

		plan.Status = MusicWorkPlanStatus.Ready;
		plan.Reason = plan.CanonicalIsNew
			? "new unpublished canonical; published aliases stay published redirects"
			: "promote work root; /piano and /how-to-play redirect directly";
		return plan;
	}

	public static string CanonicalPageId(MusicWorkFamily family)
	{
		// Movements keep their work root; other slugs lose one arrangement suffix, unless the song
		// id replaces the last segment as tested below.
		if (family.IsMovement)
			return family.WorkRoot;
		string suffix = StripArrangementSuffix(family.Slug);
		// Example: artist folder 'a', slug 'song-x-advanced' and song id 'song-x' pass the
		// strict-prefix test and give 'sheet-music/a/song-x'; with the song id equal to the slug,
		// stripping gives the same id. The '-simplified' test here is case-sensitive, unlike the
		// stripping.
		if (!string.IsNullOrEmpty(family.SongId) &&
		    !string.Equals(family.SongId, family.Slug, StringComparison.Ordinal) &&
		    family.Slug.StartsWith(family.SongId, StringComparison.Ordinal))
			suffix = family.SongId;
		else if (family.ArrangementKind == ScoreArrangementKind.Simplified &&
		         family.Slug.EndsWith(SimplifiedSuffix, StringComparison.Ordinal))
			suffix = family.SongId;
		return "sheet-music/" + family.ArtistId + "/" + suffix;
	}

	public static IEnumerable<string> AliasPageIds(MusicWorkFamily family, string canonical)
	{
		// Seeding the set with the canonical id keeps it from being its own alias, so a promoted
		// work root is not redirected; empty and repeated ids are skipped.
		var seen = new HashSet<string>(StringComparer.Ordinal) { canonical };
		foreach (string id in new[] { family.WorkRoot, family.PianoPageId, family.HowToPlayPageId })
		{
			if (!string.IsNullOrEmpty(id) && seen.Add(id))
				yield return id;
		}
	}

	/// <summary>
	/// @brief Pure resolver: follow from→to map; refuse loops/self-redirects.
	/// </summary>
	public static string ResolveRedirect(IReadOnlyDictionary<string, string> redirects, string from)
	{
		// Example: a→b, b→c returns c; a→b, b→a throws when a is visited twice. Lookups use
		// normalized ids, so map keys must already be normalized to be found.
		string current = Normalize(from);
		var visited = new HashSet<string>(StringComparer.Ordinal);
		while (redirects.TryGetValue(current, out string? next))
		{
			next = Normalize(next);
			if (!visited.Add(current))
				throw new InvalidOperationException("redirect loop at " + current);
			if (string.Equals(next, current, StringComparison.Ordinal))
				throw new InvalidOperationException("self-redirect at " + current);
			current = next;
		}
		return current;
	}

	/// <summary>
	/// @brief Build the draft direct-redirect map for one plan.
	/// </summary>
	public static Dictionary<string, string> DirectMap(MusicWorkPlan plan)
	{
		// Self-redirects are left out and a repeated source keeps its last target;
		// FirstRedirectLoop walks this map.
		var map = new Dictionary<string, string>(StringComparer.Ordinal);
		foreach (MusicWorkRedirect r in plan.Redirects)
		{
			if (!string.Equals(r.FromPageId, r.ToPageId, StringComparison.Ordinal))
				map[r.FromPageId] = r.ToPageId;
		}
		return map;
	}

	public static MusicWorkFamily? ReadFamily(string pagesDir, string artistId, string slug, string songDir)
	{
		// Only the first .xml file in ordinal order is the score; a folder with none yields no
		// family.
		string xmlPath = Directory.GetFiles(songDir, "*.xml")
			.OrderBy(f => f, StringComparer.Ordinal)
			.FirstOrDefault() ?? "";
		if (xmlPath.Length == 0)
			return null;
		// Example: 'song-x.xml' gives score id 'song-x', options file 'song-x.json', default title
		// 'song x' and playable id 'piano_song-x'.
		string scoreId = Path.GetFileNameWithoutExtension(xmlPath);
		string optionsPath = Path.ChangeExtension(xmlPath, ".json");
		string title = scoreId.Replace('-', ' ');
		string songId = scoreId;
		bool movement = LooksLikeMovement(slug);
		if (File.Exists(optionsPath))
		{
			SheetMusicReadingOptions? options = ZJson.DeserializeObject<SheetMusicReadingOptions>(null, File.ReadAllText(optionsPath));
			// A non-blank SongName replaces the title and, except for movements, also the song id
			// in slug form.
			if (options != null && !string.IsNullOrWhiteSpace(options.SongName))
			{
				title = options.SongName;
				if (!movement)
					songId = IZ.Core.Utils.StringUtils.Slugify(options.SongName);
			}
		}

		// The piano and how-to-play ids are stored only if their folders exist, but the piano id
		// is still used for the lesson search.
		string workRoot = "sheet-music/" + artistId + "/" + slug;
		string pianoPage = workRoot + "/" + PianoSlug;
		string howTo = workRoot + "/" + HowToPlaySlug;
		string playableId = "piano_" + scoreId;

		string? videoSidecar = FindVideoSidecar(Path.Combine(songDir, PianoSlug), playableId);

		var family = new MusicWorkFamily
		{
			WorkRoot = workRoot,
			ArtistId = artistId,
			Slug = slug,
			SongId = songId,
			SongTitle = title,
			ScoreId = scoreId,
			PartId = PianoSlug,
			PlayableId = playableId,
			ArrangementKind = KindFromSlug(slug),
			XmlPath = xmlPath,
			OptionsPath = File.Exists(optionsPath) ? optionsPath : null,
			PianoPageId = Directory.Exists(Path.Combine(songDir, PianoSlug)) ? pianoPage : null,
			HowToPlayPageId = Directory.Exists(Path.Combine(songDir, HowToPlaySlug)) ? howTo : null,
			PianoPublished = IsPublished(Path.Combine(songDir, PianoSlug)),
			WorkRootPublished = IsPublished(songDir),
			HowToPlayPublished = IsPublished(Path.Combine(songDir, HowToPlaySlug)),
			Kind = MusicWorkKind.Song,
			IsMovement = movement,
			VideoSidecarPath = videoSidecar,
			LessonPageRefs = FindLessonRefs(pagesDir, pianoPage, workRoot),
			KeywordLines = ReadKeywords(Path.Combine(songDir, PianoSlug)),
		};
		// These fix-ups must run before CanonicalPageId below, whose simplified test reads
		// ArrangementKind; an unmarked slug counts as Standard.
		if (family.IsMovement)
			family.Kind = MusicWorkKind.Movement;
		if (family.ArrangementKind == ScoreArrangementKind.Unspecified)
			family.ArrangementKind = ScoreArrangementKind.Standard;

		string canonical = CanonicalPageId(family);
		family.CanonicalPageExists = Directory.Exists(Path.Combine(pagesDir, canonical.Replace('/', Path.DirectorySeparatorChar)));
		family.CanonicalPagePublished = IsPublished(Path.Combine(pagesDir, canonical.Replace('/', Path.DirectorySeparatorChar)));

		// Pre-existing stale work-root redirect is drift, not truth.
		family.CurrentWorkRootRedirect = ReadRedirect(songDir);

		// Each hosted URL is set only when its key holds a string value.
		if (videoSidecar != null)
		{
			var json = ZJson.DeserializeObject<Dictionary<string, object>>(null, File.ReadAllText(videoSidecar),
				new IZ.Core.Json.ZJsonSerializationOpts { ObjectsAsDictionaries = true });
			if (json != null)
			{
				family.HostedVideoUrl = json.TryGetValue("url", out object? url) ? url as string : null;
				family.HostedPosterUrl = json.TryGetValue("posterUrl", out object? poster) ? poster as string : null;
				family.HostedCaptionsUrl = json.TryGetValue("captionsUrl", out object? captions) ? captions as string : null;
			}
		}

		// Keywords: merge piano and how-to-play keywords.
		foreach (string kw in ReadKeywords(Path.Combine(songDir, HowToPlaySlug)))
		{
			if (!family.KeywordLines.Contains(kw))
				family.KeywordLines.Add(kw);
		}

		return family;
	}

	public static bool IsTheoryCategory(string category)
	{
		foreach (string t in TheoryCategories)
		{
			if (string.Equals(t, category, StringComparison.Ordinal))
				return true;
		}
		return false;
	}

	public static bool LooksLikeMovement(string slug)
	{
		// Lower-cased substring test: 'sonata-2nd-movement' and 'op-1-3rd-part' match; null counts
		// as empty.
		string s = (slug ?? "").ToLowerInvariant();
		return s.Contains("movement") || s.Contains("-1st-") || s.Contains("-2nd-") || s.Contains("-3rd-");
	}

	public static ScoreArrangementKind KindFromSlug(string slug)
	{
		string s = (slug ?? "").ToLowerInvariant();
		if (s.EndsWith(SimplifiedSuffix, StringComparison.Ordinal))
			return ScoreArrangementKind.Simplified;
		if (s.EndsWith(AdvancedSuffix, StringComparison.Ordinal))
			return ScoreArrangementKind.Advanced;
		if (s.EndsWith(StandardSuffix, StringComparison.Ordinal))
			return ScoreArrangementKind.Standard;
		return ScoreArrangementKind.Unspecified;
	}

	/// <summary>
	/// @brief Slug with any trailing arrangement suffix removed.
	/// </summary>
	public static string StripArrangementSuffix(string slug)
	{
		// Removes at most one suffix, ignoring case, e.g. 'song-x-Simplified' → 'song-x'.
		string s = slug ?? "";
		if (s.EndsWith(SimplifiedSuffix, StringComparison.OrdinalIgnoreCase))
			return s.Substring(0, s.Length - SimplifiedSuffix.Length);
		if (s.EndsWith(AdvancedSuffix, StringComparison.OrdinalIgnoreCase))
			return s.Substring(0, s.Length - AdvancedSuffix.Length);
		if (s.EndsWith(StandardSuffix, StringComparison.OrdinalIgnoreCase))
			return s.Substring(0, s.Length - StandardSuffix.Length);
		return s;
	}

	public static string Normalize(string? path)
	{
		return (path ?? "").Trim().Trim('/');
	}

	public static string OperationId(string pageId)
	{
		// Example: ' /sheet-music/a/b/' gives 'music-migrate:sheet-music/a/b', since Normalize
		// trims spaces and then outer slashes.
		return "music-migrate:" + Normalize(pageId);
	}

	private static string? FirstRedirectLoop(MusicWorkPlan plan)
	{
		// A source whose chain throws, or ends on its own start or on another non-canonical
		// source, is reported; the second pass catches self-redirects, which DirectMap leaves out.
		var map = DirectMap(plan);
		foreach (string from in map.Keys)
		{
			try
			{
				string resolved = ResolveRedirect(map, from);
				if (string.Equals(resolved, from, StringComparison.Ordinal))
					return from;
				if (map.ContainsKey(resolved) && !string.Equals(resolved, plan.CanonicalPageId, StringComparison.Ordinal))
					return from;
			}
			catch (InvalidOperationException) { return from; }
		}
		for (int i = 0; i < plan.Redirects.Count; i++)
		{
			MusicWorkRedirect r = plan.Redirects[i];
			if (string.Equals(r.FromPageId, r.ToPageId, StringComparison.Ordinal))
				return r.FromPageId;
		}
		return null;
	}

	private static bool PageExists(MusicWorkFamily family, string pageId)
	{
		// The work root always counts as existing; other ids count only through their found
		// folders or as an existing canonical page.
		if (string.Equals(pageId, family.WorkRoot, StringComparison.Ordinal))
			return true;
		if (string.Equals(pageId, family.PianoPageId, StringComparison.Ordinal))
			return family.PianoPageId != null;
		if (string.Equals(pageId, family.HowToPlayPageId, StringComparison.Ordinal))
			return family.HowToPlayPageId != null;
		return family.CanonicalPageExists && string.Equals(pageId, CanonicalPageId(family), StringComparison.Ordinal);
	}

	private static bool PagePublished(MusicWorkFamily family, string pageId)
	{
		if (string.Equals(pageId, family.WorkRoot, StringComparison.Ordinal))
			return family.WorkRootPublished;
		if (string.Equals(pageId, family.PianoPageId, StringComparison.Ordinal))
			return family.PianoPublished;
		if (string.Equals(pageId, family.HowToPlayPageId, StringComparison.Ordinal))
			return family.HowToPlayPublished;
		return family.CanonicalPagePublished;
	}

	private static bool IsPublished(string pageDir)
	{
		// Published means the folder and _meta.json exist, the JSON parses, and PublishedAt has a
		// value.
		if (!Directory.Exists(pageDir))
			return false;
		string meta = Path.Combine(pageDir, "_meta.json");
		if (!File.Exists(meta))
			return false;
		WebPageMeta? parsed = ZJson.DeserializeObject<WebPageMeta>(null, File.ReadAllText(meta));
		if (parsed == null)
			return false;
		return parsed.PublishedAt.HasValue;
	}

	private static string? ReadRedirect(string pageDir)
	{
		// Null when the file is missing, does not parse, or holds a blank path; otherwise the path
		// comes back normalized.
		string meta = Path.Combine(pageDir, "_meta.json");
		if (!File.Exists(meta))
			return null;
		WebPageMeta? parsed = ZJson.DeserializeObject<WebPageMeta>(null, File.ReadAllText(meta));
		if (!string.IsNullOrWhiteSpace(parsed?.RedirectToPath))
			return Normalize(parsed!.RedirectToPath);
		return null;
	}

	private static List<string> ReadKeywords(string pageDir)
	{
		string file = Path.Combine(pageDir, "_keywords.txt");
		if (!File.Exists(file))
			return new List<string>();
		return File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
	}

	private static string? FindVideoSidecar(string pianoDir, string playable)
	{
		if (!Directory.Exists(pianoDir))
			return null;
		// Prefers the file named for this playable, e.g. '01-play-piano_song-x_video.json', then
		// the first '*_video.json' in ordinal order.
		string expected = Path.Combine(pianoDir, "01-play-" + playable + "_video.json");
		if (File.Exists(expected))
			return expected;
		return Directory.GetFiles(pianoDir, "*_video.json")
			.OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
	}

	private static List<string> FindLessonRefs(string pagesDir, string pianoPageId, string workRoot)
	{
		var result = new List<string>();
		string lessonsRoot = Path.Combine(pagesDir, "lessons");
		if (!Directory.Exists(lessonsRoot))
			return result;
		// Lesson files are searched as raw text for the piano page id or work root; a hit records
		// the piano page id, so at most one entry remains after Distinct.
		foreach (string meta in Directory.GetFiles(lessonsRoot, "_lesson.json", SearchOption.AllDirectories))
		{
			string text = File.ReadAllText(meta);
			if (text.IndexOf(pianoPageId, StringComparison.Ordinal) >= 0 ||
			    text.IndexOf(workRoot, StringComparison.Ordinal) >= 0)
				result.Add(pianoPageId);
		}
		return result.Distinct().ToList();
	}
}
