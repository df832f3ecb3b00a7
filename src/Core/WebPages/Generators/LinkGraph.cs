using System;
using System.Collections.Generic;
using System.Linq;

using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.WebPages.Generators;

/// <summary>
/// The internal link graph of the published site: for each published page, its
/// outbound links grouped by heading. Deterministic, because every input is put
/// in ordinal order first. Nothing is picked at random.
/// Links are musical (the relationship graph), sibling (same section), textual
/// (related searches), and earned (close to ranking).
/// </summary>
public static class LinkGraph
{
    public const int MinInboundLinks = 3;
    public const int SiblingsPerLeaf = 2;
    public const int MaxLeavesPerHub = 24;
    public const int MaxTextualLinks = 3;
    public const int MaxEarnedOutbound = 3;

    // A page with fewer impressions has no history yet, so its position is noise.
    // A target has to sit close enough that one internal link can move it.
    public const int MinEarnedImpressions = 20;
    public const double MinEarnedPosition = 21, MaxEarnedPosition = 50;
    public const string SiblingHeading = "More in This Section";
    public const string TextualHeading = "Readers Also Look For";
    public const string EarnedHeading = "Close to Ranking";

    public const string CircleHeading = "Next Door on the Circle of Fifths";
    public const string KeysHeading = "Keys That Use This Chord";

    /// <summary>
    /// The headings used on Spanish pages, keyed by their English heading.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> SpanishHeadings =
        new Dictionary<string, string>
        {
            [SiblingHeading] = "Más en esta sección",
            [TextualHeading] = "También se busca",
            [EarnedHeading] = "Cerca de posicionarse",
            [CircleHeading] = "Vecinas en el círculo de quintas",
            [KeysHeading] = "Tonalidades que usan este acorde",
        };


    public static readonly HashSet<string> Filler = new()
    {
        "a", "an", "and", "for", "in", "of", "on", "to", "the", "with",
        "how", "what", "your", "you", "piano", "music", "play", "playing",
        "chord", "chords", "notes", "note", "sheet", "learn"
    };

    /// <summary>
    /// Builds the outbound links of every published page, grouped by heading.
    /// Returned hrefs are internal ("/slug"), headings and hrefs in ordinal order.
    /// </summary>
    public static Dictionary<string, Dictionary<string, List<string>>> Build(
        List<LinkedPage> pages,
        Dictionary<string, List<string>>? sharedQueries = null,
        Dictionary<string, PageWeight>? weights = null)
    {
        var published = pages.Where(p => p.Published).OrderBy(p => p.Id, StringComparer.Ordinal).ToList();
        var byId = published.ToDictionary(p => p.Id, StringComparer.OrdinalIgnoreCase);

        var links = published.ToDictionary(p => p.Id, _ => new Dictionary<string, List<string>>(), StringComparer.Ordinal);

        void Add(string from, string heading, string to)
        {
            // Self-links and links to or from pages that are not published are dropped here, so
            // callers can pass any id without checking.
            if (from == to || !byId.ContainsKey(from) || !byId.ContainsKey(to)) return;
            // Spanish pages get the translated heading; a heading with no translation, such as the
            // empty one, is kept as is.
            if (LocaleTwins.IsSpanish(from) && SpanishHeadings.TryGetValue(heading, out var spanish))
                heading = spanish;

            var bucket = links[from];
            if (!bucket.TryGetValue(heading, out List<string>? hrefs)) bucket[heading] = hrefs = new();
            // A target already listed under any heading of this page is skipped, so each page
            // links to a given target at most once; the first heading to claim it keeps it, which
            // is why authored links run before the generated ones.
            if (bucket.Any(g => g.Value.Contains("/" + to))) return;
            hrefs.Add("/" + to);
        }

        // authored links first; a target that is not published is dropped
        foreach (var page in published)
            foreach (var (heading, targets) in page.Existing.OrderBy(g => g.Key, StringComparer.Ordinal))
                foreach (var target in targets)
                    Add(page.Id, heading, target.TrimStart('/'));

        // siblings: a hub gets its section's pages, each leaf gets a nearby ring
        var byParent = published.Where(p => p.Parent.Length > 0 && byId.ContainsKey(p.Parent))
                                .GroupBy(p => p.Parent, StringComparer.Ordinal)
                                .ToDictionary(g => g.Key, g => g.OrderBy(p => p.Id, StringComparer.Ordinal).ToList(), StringComparer.Ordinal);

        // every page links up to its section's own page
        foreach (var page in published)
            if (byId.ContainsKey(page.Parent)) Add(page.Id, "", page.Parent);

        // A hub lists at most MaxLeavesPerHub members, the first ones in ordinal order; the leaf
        // ring below makes sure the rest are still reached.
        foreach (var (hub, members) in byParent)
            foreach (var member in members.Take(MaxLeavesPerHub)) Add(hub, SiblingHeading, member.Id);

        // Each leaf links to the next SiblingsPerLeaf members, wrapping at the end; in a section
        // of two pages, both steps from a leaf land on the same peer, and the second is dropped as
        // a duplicate.
        foreach (var members in byParent.Values)
            for (var i = 0; i < members.Count; i++)
                for (var j = 1; j <= SiblingsPerLeaf && j < members.Count; j++)
                    Add(members[i].Id, SiblingHeading, members[(i + j) % members.Count].Id);

        // musical relationships
        foreach (var page in published)
            foreach (var (heading, target) in MusicalRelations(page.Id))
                Add(page.Id, heading, target);

        // related searches: shared queries where they exist, the keyword overlap
        // as the fallback
        foreach (var page in published)
        {
            var queries = new List<string>();
            if (sharedQueries != null && sharedQueries.TryGetValue(page.Id, out var shared)) queries.AddRange(shared);
            // Shared queries go first, so keyword neighbours only fill what remains of
            // MaxTextualLinks.
            queries.AddRange(KeywordNeighbors(page, published, MaxTextualLinks));

            foreach (var target in queries.Distinct().Take(MaxTextualLinks))
                Add(page.Id, TextualHeading, target);
        }

        // internal endorsement: pages that already have traffic or a real
        // referring domain link to pages close to ranking
        AddEarned(published, links, Add, weights);

        // pages still short of the minimum inbound links are lifted by their
        // keyword neighbours, then their section peers, then any other page
        TopUp(published, byId, links, Add);

        // Both headings and hrefs are sorted ordinally so output does not depend on the order
        // links were added.
        return links.ToDictionary(l => l.Key, l => l.Value.OrderBy(g => g.Key, StringComparer.Ordinal).ToDictionary(g => g.Key, g => g.Value.OrderBy(v => v, StringComparer.Ordinal).ToList(), StringComparer.Ordinal), StringComparer.Ordinal);
    }

    /// <summary>
    /// Pages with a real referring domain, or impressions in the top quartile, link
    /// to up to three pages close to ranking: same-section targets first, then
    /// keyword neighbours, then the rest by impressions.
    /// </summary>
    private static void AddEarned(List<LinkedPage> published, Dictionary<string, Dictionary<string, List<string>>> links, Action<string, string, string> add, Dictionary<string, PageWeight>? weights)
    {
        if (weights == null || weights.Count == 0) return;
        var rows = published.Select(p => (p, w: weights.TryGetValue(p.Id, out var w) ? w : null)).Where(x => x.w != null).ToList();
        if (rows.Count == 0) return;
        var quartile = TopImpressionQuartile(rows.Select(s => s.w!));
        // A proposer needs either one real referring domain or impressions both at least
        // MinEarnedImpressions and in the top quartile; when no page has enough impressions the
        // quartile is int.MaxValue, so only referring domains qualify.
        var proposers = rows.Cast<(LinkedPage p, PageWeight w)>().Where(s => s.w.RealReferringDomains >= 1 || (s.w.Impressions >= MinEarnedImpressions && s.w.Impressions >= quartile))
            .OrderByDescending(s => s.w.Earned).ThenBy(s => s.p.Id, StringComparer.Ordinal).ToList();
        var targets = rows.Cast<(LinkedPage p, PageWeight w)>().Where(s => s.w.Position >= MinEarnedPosition && s.w.Position <= MaxEarnedPosition && s.w.Impressions >= MinEarnedImpressions).ToList();
        if (proposers.Count == 0 || targets.Count == 0) return;
        var targetIds = new HashSet<string>(targets.Select(t => t.p.Id), StringComparer.OrdinalIgnoreCase);

        foreach (var t in proposers)
        {
            var heading = LocaleTwins.IsSpanish(t.p.Id) ? SpanishHeadings[EarnedHeading] : EarnedHeading;
            var current = links[t.p.Id].TryGetValue(heading, out var existing) ? existing.Count : 0;
            var steered = new List<string>();
            foreach (var s in targets.Where(s => s.p.Id != t.p.Id && s.p.Parent == t.p.Parent).OrderByDescending(s => s.w.Impressions).ThenBy(s => s.p.Id, StringComparer.Ordinal)) steered.Add(s.p.Id);
            foreach (var q in KeywordNeighbors(t.p, published, published.Count)) if (targetIds.Contains(q)) steered.Add(q);
            foreach (var s in targets.Where(s => s.p.Id != t.p.Id).OrderByDescending(s => s.w.Impressions).ThenBy(s => s.p.Id, StringComparer.Ordinal)) steered.Add(s.p.Id);

            var claimed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var id in steered)
            {
                // The cap counts links already under this page's earned heading, so a page that
                // reached three never gains more.
                if (current >= 3) break;
                // The same target can appear in all three passes of steered; claimed keeps only
                // its first, highest-priority occurrence.
                if (id == t.p.Id || !claimed.Add(id) || HasLink(links, t.p.Id, id)) continue;
                // The English heading is passed on purpose, since add translates it for Spanish
                // pages itself.
                add(t.p.Id, EarnedHeading, id);
                current++;
            }
        }
    }

    /// <summary>
    /// The impressions at the top quartile of the pages with enough impressions,
    /// or int.MaxValue when there are none.
    /// </summary>
    internal static int TopImpressionQuartile(IEnumerable<PageWeight> weights)
    {
        var impressions = weights.Where(w => w.Impressions >= MinEarnedImpressions).Select(w => w.Impressions).OrderBy(i => i).ToList();
        // The element at index Count*3/4 of the ascending list; with 8 pages that is index 6, the
        // seventh smallest, and with 1 page it is index 0.
        return impressions.Count == 0 ? int.MaxValue : impressions[impressions.Count * 3 / 4];
    }

    private static void TopUp(List<LinkedPage> published, Dictionary<string, LinkedPage> byId, Dictionary<string, Dictionary<string, List<string>>> links, Action<string, string, string> add)
    {
        // Inbound counts include every link made so far, authored and generated, and ignore hrefs
        // that do not match a published id exactly.
        var inbound = published.ToDictionary(p => p.Id, _ => 0, StringComparer.Ordinal);
        foreach (var page in links.SelectMany(l => l.Value.SelectMany(g => g.Value)).Select(t => t.TrimStart('/')))
            if (inbound.ContainsKey(page)) inbound[page]++;

        foreach (var page in published.OrderBy(p => p.Id, StringComparer.Ordinal))
        {
            var need = MinInboundLinks - inbound[page.Id];
            if (need <= 0) continue;

            // Keyword neighbours come first, then the section, then every page in ordinal order,
            // so a page short of links always finds donors while any unlinked peer remains.
            var steered = KeywordNeighbors(page, published, take: 9)
                .Concat(published.Where(p => p.Parent == page.Parent).Select(p => p.Id))
                .Concat(published.Select(p => p.Id))
                .Distinct(StringComparer.Ordinal).Where(id => id != page.Id && !links[id].SelectMany(g => g.Value).Contains("/" + page.Id)).ToList();
            // The count rises even if add later drops the link; donors are drawn from published
            // pages, so add accepts them unless the id differs only in case.
            foreach (var peer in steered.Take(need)) { add(peer, TextualHeading, page.Id); inbound[page.Id]++; }
        }
    }

    private static List<string> KeywordNeighbors(LinkedPage page, List<LinkedPage> all, int take = 3)
    {
        var mine = Words(page.Keywords);
        // A page with one distinct word or fewer cannot reach the overlap of two, so it gets no
        // neighbours.
        if (mine.Count <= 1) return new();

        // Neighbours need at least two shared words; ties are broken by ordinal id so the result
        // is stable.
        return all.Where(p => p.Id != page.Id && p.Keywords.Any()).Select(p => (p.Id, score: Overlap(mine, Words(p.Keywords))))
                  .Where(p => p.score >= 2).OrderByDescending(p => p.score).ThenBy(p => p.Id, StringComparer.Ordinal).Take(take).Select(p => p.Id).ToList();
    }

    /// <summary>
    /// Only the part before the first colon counts, lowercased and split on spaces and hyphens; "C
    /// major scale: piano" gives c, major, scale, with piano dropped as filler.
    /// </summary>
    public static HashSet<string> Words(List<string> keywords) => keywords.SelectMany(k => k.Split(':')[0].ToLowerInvariant().Split(' ', '-'))
                .Where(w => w.Length > 0 && !Filler.Contains(w)).ToHashSet();

    public static int Overlap(HashSet<string> a, HashSet<string> b) => a.Count(b.Contains);

    /// <summary>
    /// The musical relationships of a page. A key page links its scale and chord
    /// boards, its relative and parallel keys and its circle-of-fifths neighbours;
    /// a scale or chord board links its key, its counterpart board, the relative's
    /// board and the enharmonic twin's; a chord page links the keys that use it.
    /// Spanish pages map through their English twin.
    /// </summary>
    public static List<(string heading, string to)> MusicalRelations(string id)
    {
        var found = new List<(string heading, string to)>();

        if (LocaleTwins.IsSpanish(id))
        {
            // A Spanish page with no English twin gets no musical links, and targets lacking a
            // Spanish twin are skipped.
            var en = LocaleTwins.EnglishFor(id);
            if (en == null) return found;
            foreach (var (heading, target) in MusicalRelations(en))
            {
                var es = LocaleTwins.SpanishFor(target);
                if (es != null) found.Add((heading, es));
            }
            return found;
        }

        const string music = "sheet-music/music-theory";

        if (id.StartsWith(music + "/key-of-", StringComparison.Ordinal))
        {
            // The key page slug is turned into a scale slug so one parser serves both page kinds.
            var key = ScaleSlugs.ParseScaleSlug(id[(music + "/key-of-").Length..] + "-scale");
            if (key == null) return found;

            var k = MusicPageFacts.KeySlug(key);
            found.Add(("", music + "/" + k + "-scale/piano"));
            found.Add(("", music + "/" + k + "-triad-chords/piano"));

            found.Add(("", KeyPageGenerator.PageId(MusicPageFacts.Relative(key))));
            found.Add(("", KeyPageGenerator.PageId(MusicPageFacts.Parallel(key))));

            foreach (var neighbor in MusicPageFacts.CircleNeighbors(key))
                found.Add((CircleHeading, KeyPageGenerator.PageId(neighbor)));

            found.Add((SiblingHeading, "sheet-music/piano-chords"));
            found.Add((SiblingHeading, "sheet-music/piano-scales"));
            return found;
        }

        // Each board page matches at most one suffix; the first match returns, so an id fitting
        // neither falls through to the chord check.
        foreach (var (from, to) in new[] { ("-scale", "-triad-chords"), ("-triad-chords", "-scale") })
        {
            var prefix = music + "/";
            if (!id.StartsWith(prefix, StringComparison.Ordinal) || !id.EndsWith(from + "/piano", StringComparison.Ordinal)) continue;

            // The key part is what lies between the prefix and the suffix, e.g. "c-major" in
            // ".../c-major-scale/piano".
            var key = id[prefix.Length..^(from + "/piano").Length];
            var signature = ScaleSlugs.ParseScaleSlug(key + "-scale");
            // An unparseable key yields no links rather than guessed ones.
            if (signature == null) return found;

            found.Add(("", KeyPageGenerator.PageId(signature)));
            found.Add(("", prefix + key + to + "/piano"));
            found.Add(("", prefix + MusicPageFacts.KeySlug(MusicPageFacts.Relative(signature)) + from + "/piano"));

            var twin = MusicPageFacts.EnharmonicTwin(signature);
            if (twin != null) found.Add(("", prefix + MusicPageFacts.KeySlug(twin) + from + "/piano"));

            found.Add((SiblingHeading, from == "-scale" ? "sheet-music/piano-scales" : "sheet-music/piano-chords"));
            return found;
        }

        if (id.StartsWith("sheet-music/piano-chords/", StringComparison.Ordinal))
        {
            var slug = id[("sheet-music/piano-chords".Length + 1)..];
            foreach (var key in MusicPageFacts.Keys)
                if (MusicPageFacts.DiatonicTriads(key).Any(t => string.Equals(t.Slug, slug, StringComparison.OrdinalIgnoreCase)))
                    found.Add((KeysHeading, KeyPageGenerator.PageId(key)));
            // A chord found in many keys links to at most four, taken in the order of
            // MusicPageFacts.Keys.
            return found.Take(4).ToList();
        }

        return found;
    }

    static bool HasLink(Dictionary<string, Dictionary<string, List<string>>> links, string from, string to)
    {
        if (!links.TryGetValue(from, out var targets) || targets == null) return false;
        var path = "/" + to;
        return targets.Any(g => g.Value.Contains(path));
    }
}
