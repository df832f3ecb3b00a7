/*
 * Builds a piano music notation glossary from entries hard-coded in this class: one page per
 * entry, plus a hub page that links to all of them. Generate reads Terms once. It then builds the
 * term pages in list order, each with three sections and a list of related links, and appends the
 * hub last. Keyword selection for each term page checks PrimaryOwner on the shared
 * WebPageGeneratorContext and then calls ClaimPrimary, so the order of the entries decides which
 * page gets a keyword that two entries both produce. The hub checks that every entry appears in
 * one of the Groups arrays and throws if any is missing. It then renders one markdown table per
 * group that has members. The key signature entry embeds a chart built from MusicPageFacts.Keys
 * each time Terms is read, so that text follows the key data rather than being written out by
 * hand.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// Generates the Music Notation Glossary: a hub page and one page per notation
    /// symbol on piano sheet music, so a beginner can look up any mark they see on
    /// the site. Every term has its own entry rather than being folded into one
    /// big article, because each is a separate question that deserves a direct
    /// answer and its own search surface.
    /// </summary>
    public class NotationGlossaryGenerator : IWebPageGenerator
    {
        /// <summary>The hub that links to every term.</summary>
        public const string Hub = "about/music-notation";

        /// <summary>
        /// The finger numbering chart shown on the fingering numbers page.
        /// </summary>
        private const string FingeringChart = "Both hands use the same chart.\n\n" +
            "| Number | Finger |\n" +
            "|---|---|\n" +
            "| 1 | thumb |\n" +
            "| 2 | index finger |\n" +
            "| 3 | middle finger |\n" +
            "| 4 | ring finger |\n" +
            "| 5 | little finger |";

        /// <summary>
        /// Caps a term page's keyword list at six. It also sets how much room the query variants
        /// get in SelectKeywords: six minus the number of surviving secondaries, but never fewer
        /// than one. A term without secondaries stops at its four query variants whatever this
        /// value is, so raising it only matters for terms that carry secondaries.
        /// </summary>
        private const int KeywordsPerPageMax = 6;

        public string Name => "notation-glossary";

        public bool RewritesItsPages => false;

        /// <summary>
        /// The term page's own ID. Extends the hub's ID rather than standing
        /// alone, so everything in the glossary shares one crawlable root.
        /// </summary>
        public static string PageId(NotationTerm term) => $"{Hub}/{term.Slug}";

        /// <summary>
        /// Builds every term page first and the hub last. Term pages are built in Terms order, and
        /// each one's ClaimPrimary call is made before the next term selects its keywords.
        /// Reordering the Terms list can therefore change which page keeps a keyword that two
        /// entries both generate. The grouping check in BuildHub only runs after all term pages are
        /// built, so a missing group throws after every term's claim has already been made on the
        /// context.
        /// </summary>
        public List<GeneratedWebPage> Generate(WebPageGeneratorContext context)
        {
            // Terms constructs a new list on every read, so it is read once here. The same
            // instances then go to each Build call and to BuildHub. Reading it twice would also
            // rebuild the key signature chart twice.
            var terms = Terms;
            // Each Build receives the whole list as well as its own entry. A term page resolves
            // its related slugs and its in-body mentions against every entry, not only its own.
            // Select with ToList runs the builds one after another in list order.
            var pages = terms.Select(t => Build(context, t, terms)).ToList();
            // The hub is appended after the term pages, so the result holds one page per entry
            // followed by the hub at the end. If BuildHub throws, Generate returns nothing.
            pages.Add(BuildHub(context, terms));
            return pages;
        }

        // ---------------------------------------------------------------------
        // A term page
        // ---------------------------------------------------------------------

        private GeneratedWebPage Build(WebPageGeneratorContext context, NotationTerm term, List<NotationTerm> all)
        {
            // Keywords is called inside this initializer, so this page's primary keyword claim is
            // made before any section is built. The preview joins the title and the answer, for
            // example "Staff in piano music. The staff is the set of five horizontal lines...".
            // That text then goes to KeyPageGenerator.Truncate with a limit of 160.
            var page = new GeneratedWebPage
            {
                Id = PageId(term),
                Title = term.Title,
                Preview = KeyPageGenerator.Truncate($"{term.Title} in piano music. {term.Answer}", 160),
                Keywords = Keywords(context, term)
            };

            // Turns the related slugs into link targets and keeps the order of Related. A slug
            // with no matching entry makes FirstOrDefault return null, and that slug is dropped,
            // so a misspelt slug produces no link instead of an exception. Each surviving target
            // pairs the entry's title with its PageId, for example Grand Staff with
            // about/music-notation/grand-staff.
            var targets = term.Related
                .Select(r => all.FirstOrDefault(t => t.Slug == r))
                .Where(t => t != null)
                .Select(t => new InBodyLinks.Mention(t.Title, PageId(t)))
                .ToList();
            // Builds a second mention list the same way, covering every entry including this
            // page's own. Each LinkifyPlain call below receives both lists along with the page
            // title, so the linker gets the narrow related set and the full glossary as separate
            // arguments.
            var terms = all.Select(t => new InBodyLinks.Mention(t.Title, PageId(t))).ToList();

            // Lead with the answer, sell the rest. The heading and first sentence
            // are what an AI answer engine quotes back, so both have to be able to
            // stand on their own as a definition of the term.
            var own = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            // The opening section uses the term's slug as its section slug. Its body joins the
            // one-sentence answer and the longer detail with a blank line, so the answer stays the
            // first paragraph. The same own set goes to all three LinkifyPlain calls on this page,
            // so anything the first call adds to it is already there for the second and third.
            // This call passes 2 where the later sections pass 1.
            page.Sections.Add(new GeneratedSection
            {
                Slug = term.Slug,
                Heading = term.Title,
                Body = InBodyLinks.LinkifyPlain($"{term.Answer}\n\n{term.Detail}", targets, context.IsPublished, own, 2, term.Title, terms)
            });

            // The spotting section's slug has a how-to-spot- prefix, which keeps it distinct from
            // the opening section's slug. A diagram is attached only when the entry has diagram
            // notes. In the Terms list, those are the five entries given a seventh argument:
            // treble clef, bass clef, middle C, sharp and flat. Term never sets DiagramKey, so
            // these diagrams use NotationTerm's own default for it, or C Major if that is null.
            // The caption is the entry's answer passed through DataFile.FitCaption.
            page.Sections.Add(new GeneratedSection
            {
                Slug = $"how-to-spot-{term.Slug}",
                Heading = KeyPageGenerator.Truncate("How to spot it", 55),
                Body = InBodyLinks.LinkifyPlain(term.Spot, targets, context.IsPublished, own, 1, term.Title, terms),
                Diagram = term.DiagramNotes == null
                    ? null
                    : new Songs.Diagrams.Seeds.DiagramMeta
                    {
                        Title = $"{term.Title} (Notation Glossary)",
                        Caption = Files.DataFile.FitCaption(term.Answer),
                        Key = term.DiagramKey ?? "C Major",
                        Notes = term.DiagramNotes
                    }
            });

            // Every term page ends with this section, using the same fixed slug and heading. The
            // entry's FindIt text is followed by a shared prompt to practise on the site's sheet
            // music. Unlike the two sections above, the only link target here is a single
            // hard-coded mention of the phrase sheet music pointing at sheet-music, not the
            // related entries.
            page.Sections.Add(new GeneratedSection
            {
                Slug = "find-it-in-thirty-seconds",
                Heading = "Find it in thirty seconds",
                Body = InBodyLinks.LinkifyPlain(
                    $"{term.FindIt}\n\nOpen any piece of sheet music on this site and do it now. Reading is a recognition skill, and recognition is built by finding things, not by reading about them.",
                    new[] { new InBodyLinks.Mention("sheet music", "sheet-music") },
                    context.IsPublished, own, 1, term.Title, terms)
            });

            // Collects the page's relationship candidates in a fixed order: the hub, then the
            // related entries that exist, then the general reading guide. For the staff entry the
            // list is about/music-notation, then its four related pages such as
            // about/music-notation/grand-staff, then about/how-to-read-sheet-music.
            var links = new List<string> { Hub };
            // Uses the same existence filter as the link targets above, but builds each path by
            // joining Hub and the slug rather than by calling PageId. Both forms produce the same
            // string today, so a change to PageId's format would need a matching change here.
            links.AddRange(term.Related.Where(r => all.Any(t => t.Slug == r)).Select(r => $"{Hub}/{r}"));
            links.Add("about/how-to-read-sheet-music");
            // The candidate array passes through context.ExistingLinks, and the result is stored
            // in Relationships under the empty-string key, the same key the hub uses.
            page.Relationships[""] = context.ExistingLinks(links.ToArray());
            return page;
        }

        // ---------------------------------------------------------------------
        // Hub
        // ---------------------------------------------------------------------

        internal GeneratedWebPage BuildHub(WebPageGeneratorContext context, List<NotationTerm> terms)
        {
            // A term the hub does not group would be unreachable from it, so a
            // forgotten entry fails the build rather than quietly shipping an
            // orphan glossary page.
            var grouped = new HashSet<string>(Groups.SelectMany(g => g.Value), System.StringComparer.Ordinal);
            // Slugs are compared ordinally, so a group entry that differs from a term slug only in
            // letter case does not count as grouping it. The check only runs one way. A slug
            // listed in Groups with no matching entry passes; its group just loses that row, or
            // its whole section if no members remain.
            if (terms.Any(term => !grouped.Contains(term.Slug)))
            {
                // Thrown before the hub page object is created. Generate calls this method only
                // after every term page is built, so the failure appears at the end of generation
                // and Generate returns no pages at all.
                throw new System.InvalidOperationException("Every notation term needs a glossary hub group before generating drafts.");
            }

            // Unlike term pages, the hub's keywords are a fixed list that never goes through
            // SelectKeywords or ClaimPrimary. They neither check nor register primary keyword
            // ownership on the context. The hub's ID is Hub itself, the prefix that every term
            // page ID extends.
            var page = new GeneratedWebPage
            {
                Id = Hub,
                Title = "Music Notation Glossary",
                Preview = "Every symbol on a page of piano music, explained in one sentence each, clefs, note values, rests, accidentals, dynamics and repeat marks.",
                Keywords = new List<string>
                {
                    "music notation symbols",
                    "music notation glossary",
                    "sheet music symbols",
                    "piano notation symbols",
                    "what do music symbols mean"
                }
            };

            // The introduction is fixed text with no in-body linking. Because it is added first,
            // it always appears ahead of the group tables.
            page.Sections.Add(new GeneratedSection
            {
                Slug = "music-notation-symbols",
                Heading = "Music notation symbols",
                Body = "Every symbol below gets one page, and every page opens with the answer. " +
                       "If you have a piece of music in front of you and one mark on it is stopping you, " +
                       "find it here, read one sentence, and go back to playing.\n\n" +
                       "Notation looks like a lot until you notice it only tells you four things: " +
                       "**which note**, **how long**, **how loud**, and **where to go next**. Every symbol " +
                       "on the page is one of those four. Group them that way and the list stops being " +
                       "intimidating."
            });

            // Adds one table section per group, in the order Groups enumerates its entries.
            foreach (var group in Groups)
            {
                // Membership comes from the group's array, but row order comes from the terms
                // list. Reordering a group's array therefore changes nothing on the page, while
                // moving an entry within Terms moves its row. An entry listed in two groups would
                // appear in both tables.
                var members = terms.Where(t => group.Value.Contains(t.Slug)).ToList();
                // A group whose slugs match none of the passed entries is skipped. It does not
                // render a table that has only a header row.
                if (!members.Any())
                {
                    continue;
                }

                // The section slug is the group name lower-cased with spaces turned into hyphens,
                // so The Staff and Clefs becomes the-staff-and-clefs; no other characters are
                // replaced. Each row links the title to a root-relative path, for example
                // [Staff](/about/music-notation/staff). Any pipe in the answer is escaped so it
                // cannot end the table cell early. Titles are inserted without escaping.
                page.Sections.Add(new GeneratedSection
                {
                    Slug = group.Key.ToLowerInvariant().Replace(" ", "-"),
                    Heading = group.Key,
                    Body = "| Symbol | What it means |\n|---|---|\n" +
                           string.Join("\n", members.Select(t => $"| [{t.Title}](/{PageId(t)}) | {t.Answer.Replace("|", "\\|")} |"))
                });
            }

            // The hub's relationship candidates are three fixed paths. They go through
            // context.ExistingLinks, and the result is stored under the same empty-string key the
            // term pages use.
            page.Relationships[""] = context.ExistingLinks(
                "about/how-to-read-sheet-music", "sheet-music/piano-scales", "sheet-music/piano-chords");
            return page;
        }

        // ---------------------------------------------------------------------
        // Keywords
        // ---------------------------------------------------------------------

        private static List<string> Keywords(WebPageGeneratorContext context, NotationTerm term)
        {
            var id = PageId(term);
            // Selection receives this page's own ID, so a keyword this page already owns stays
            // eligible. The query and secondaries come from the entry as written in Terms.
            var keywords = SelectKeywords(context, id, term.Query, term.Secondaries);
            // The first selected keyword becomes this page's primary claim. That is the query
            // itself if no other page owns it; otherwise the first unowned query variant, then the
            // first unowned secondary, and finally the sheet music fallback. SelectKeywords never
            // returns an empty list, so reading element zero cannot fail.
            context.ClaimPrimary(keywords[0], id);
            return keywords;
        }

        /// <summary>
        /// Two worked cases. Staff has the query staff in music and no secondaries. If no other
        /// page owns them, the variants staff in music, what is staff in music, staff in music
        /// music and staff in music piano all survive; the variants' share is six, and all four are
        /// returned. Slur has three secondaries, which leave max(1, 6 - 3) = 3 slots for variants.
        /// So slur in music piano is dropped, and the result is three variants followed by slur
        /// music, slur vs tie and slur piano.
        /// </summary>
        internal static List<string> SelectKeywords(WebPageGeneratorContext context, string id, string query,
            IEnumerable<string> secondaries)
        {
            // Secondaries always get room; the query variants fill what is left.
            var available = new[] { query, "what is " + query, query + " music", query + " piano" }
                .Distinct().Where(line => WithoutClaimedPrimary(context, line, id)).ToList();
            // Secondaries are de-duplicated, anything another page owns is removed, and anything
            // already among the surviving query variants is removed too. A secondary that repeats
            // a variant therefore counts once and does not shrink the variants' share. Whole
            // Note's secondaries, whole note in music and a whole note, both survive, which gives
            // an extra count of two.
            var extra = secondaries.Distinct().Where(line => WithoutClaimedPrimary(context, line, id)).Except(available).ToList();
            // Variants take whatever room the extras leave, but always at least one slot. With two
            // extras they get max(1, 6 - 2) = 4 slots; with seven extras they get max(1, -1) = 1.
            // Extras always follow the variants. When the total goes past six, the final Take
            // trims the last extras, never the first variant.
            var selected = available.Take(System.Math.Max(1, KeywordsPerPageMax - extra.Count)).Concat(extra).ToList();
            // Only reached when every variant and every secondary is owned by another page. The
            // fallback is added without an ownership check, so the list is never empty.
            if (!selected.Any()) selected.Add($"{query} sheet music");
            // Caps the result at KeywordsPerPageMax. The cap only has an effect when the extras
            // alone number six or more, for example one variant plus six extras gives seven,
            // trimmed to six.
            return selected.Take(KeywordsPerPageMax).ToList();
        }

        /// <summary>
        /// True when no other page has claimed the line as its primary keyword.
        /// </summary>
        private static bool WithoutClaimedPrimary(WebPageGeneratorContext context, string line, string id)
        {
            // Looks up the keyword's current owner on the shared context. A null owner is treated
            // as unclaimed.
            var owner = context.PrimaryOwner(line);
            // A keyword this same page ID already owns counts as available. Running selection
            // again for a page therefore does not shut it out of its own primary keyword.
            return owner == null || owner == id;
        }

        // ---------------------------------------------------------------------
        // The glossary itself
        // ---------------------------------------------------------------------

        /// <summary>
        /// Groups the hub lays the glossary out under. A term missing from here is
        /// unreachable from the hub, so a new term has to be filed in one group.
        /// </summary>
        private static readonly Dictionary<string, string[]> Groups = new()
        {
            ["The Staff and Clefs"] = new[]
            {
                "staff", "grand-staff", "treble-clef", "bass-clef", "ledger-lines", "middle-c", "bar-line", "measure"
            },
            ["Note Values"] = new[]
            {
                "whole-note", "half-note", "quarter-note", "eighth-note", "sixteenth-note", "dotted-note", "tie", "triplet"
            },
            ["Rests"] = new[] { "whole-rest", "half-rest", "quarter-rest", "eighth-rest" },
            ["Pitch and Accidentals"] = new[]
            {
                "sharp", "flat", "natural", "accidental", "double-sharp", "double-flat", "octave-sign"
            },
            ["Time and Key"] = new[]
            {
                "time-signature", "key-signature", "anacrusis", "tempo-marking"
            },
            ["How to Play It"] = new[]
            {
                "dynamics", "crescendo", "diminuendo", "staccato", "legato", "slur", "accent",
                "fermata", "trill", "pedal-marking", "fingering-numbers", "chord-symbol"
            },
            ["Where to Go Next"] = new[]
            {
                "repeat-sign", "first-and-second-endings", "da-capo", "dal-segno", "coda"
            }
        };

        /// <summary>
        /// An expression-bodied property, so every read builds a new list of new NotationTerm
        /// objects and runs KeySignatureChart again; callers that need stable instances must read
        /// it once, as Generate does. Each Term call passes, in order, the slug, title, query,
        /// answer, detail, spot text and find-it text, then optional diagram notes, related slugs
        /// and secondaries. A new entry's slug also has to be added to one of the Groups arrays, or
        /// BuildHub throws.
        /// </summary>
        public static List<NotationTerm> Terms => new()
        {
            Term("staff", "Staff", "staff in music",
                "The staff is the set of five horizontal lines that piano music is written on. A note's vertical position on those lines and the spaces between them tells you which pitch to play.",
                "Higher on the staff means higher in pitch. Five lines and four spaces give you nine positions, and a clef at the left-hand end tells you which nine pitches they are. Everything else in notation is decoration on top of that one idea.",
                "It is the thing the music is written on, five lines running the width of the page. Piano music uses two staves at once, joined by a brace on the left.",
                "Count the lines on the top staff of any piece: five, always. Then find a note sitting *on* a line and one sitting *in* a space, and say which is higher.",
                related: new[] { "grand-staff", "treble-clef", "bass-clef", "ledger-lines" }),

            Term("grand-staff", "Grand Staff", "grand staff",
                "The grand staff is the pair of staves piano music is written on: treble clef on top for the right hand, bass clef underneath for the left, joined by a brace.",
                "Piano needs two staves because two hands cover more than nine pitches between them. The gap between the two staves is where middle C lives, which is why it gets a little line of its own.",
                "Look at the far left of the first line of music. A curly brace joining two staves means piano; a single staff means a single-line instrument or a voice.",
                "On any piano piece, put a finger on the lowest line of the top staff and the highest line of the bottom staff. The pitch between them is middle C.",
                related: new[] { "staff", "treble-clef", "bass-clef", "middle-c" }),

            Term("treble-clef", "Treble Clef", "treble clef",
                "The treble clef is the curled symbol at the start of the upper staff. It fixes the second line from the bottom as G above middle C, which is why it is also called the G clef.",
                "Everything on that staff is read from the G. The curl of the symbol actually wraps around the G line, which is a hint hiding in plain sight for four hundred years.",
                "It is the ornate spiral at the left-hand end of the top staff. If you can only remember one thing about it: the loop encircles the G line.",
                "Find the treble clef on any piece, trace the curl to the line it wraps, and name that line: G. Then name the note sitting on the line above it: B.",
                "G4",
                related: new[] { "bass-clef", "grand-staff", "staff", "middle-c" }),

            Term("bass-clef", "Bass Clef", "bass clef",
                "The bass clef is the symbol at the start of the lower staff. Its two dots sit either side of the fourth line up, fixing that line as F below middle C, hence its other name, the F clef.",
                "The left hand mostly plays below middle C, and writing those pitches in treble clef would need a forest of ledger lines. The bass clef moves the whole staff down so the notes land back on it.",
                "It is the backwards C with two dots, at the left-hand end of the lower staff. The two dots straddle the F line.",
                "Find the bass clef's two dots on any piece and name the line between them: F. Then count down to the bottom line: G.",
                "F3",
                related: new[] { "treble-clef", "grand-staff", "middle-c", "ledger-lines" }),

            Term("ledger-lines", "Ledger Lines", "ledger lines",
                "Ledger lines are the short lines added above or below a staff to carry notes that are too high or too low to fit on it. Each one continues the pattern of lines and spaces.",
                "They are not a special kind of note. A note on the first ledger line above the treble staff is simply the next line up, the staff has run out, so the line is drawn only where it is needed.",
                "Look for the tiny dashes cutting through a note head above or below the five lines. Count them one at a time; two ledger lines above the treble staff is not a guess, it is a count.",
                "Find the highest note in any piece. Count its ledger lines and work upward from the top line of the staff, one line and one space at a time, naming each as you go.",
                related: new[] { "staff", "middle-c", "treble-clef", "bass-clef" }),

            Term("middle-c", "Middle C", "middle c",
                "Middle C is the C nearest the middle of the piano, and the note that sits on its own little ledger line between the two staves of piano music.",
                "It is the hinge between the hands. In treble clef it hangs one ledger line below the staff; in bass clef it sits one ledger line above. Same key on the piano, two ways of writing it.",
                "On a piano, find the group of two black keys nearest the middle; middle C is the white key immediately to their left. On the page, it is the note with one short line through it between the staves.",
                "Play middle C, then find it written in both clefs in any piece of piano music. Seeing the same key notated two ways is the moment the grand staff clicks.",
                "C4",
                related: new[] { "grand-staff", "ledger-lines", "treble-clef", "bass-clef" }),

            Term("bar-line", "Bar Line", "bar line",
                "A bar line is the vertical line crossing the staff that divides music into measures. A double bar line marks the end of a section, and a thick double bar marks the end of the piece.",
                "Bar lines exist so your eye can find its place. They also tell you where the strong beat is: the note right after a bar line is the downbeat, and it carries a natural emphasis whether or not anything says so.",
                "Vertical lines cutting through the staff at regular intervals. Two thin lines together mean a section ended; thin-then-thick means you are finished.",
                "Count the bar lines in the first system of any piece. Then play the first note after each one slightly stronger and hear the music find its pulse.",
                related: new[] { "measure", "time-signature", "repeat-sign" }),

            Term("measure", "Measure (Bar)", "measure in music",
                "A measure, also called a bar, is the space between two bar lines. The time signature says how many beats each measure holds.",
                "Measures are how musicians refer to a place in a piece: \"from bar 17\" is precise in a way \"from the loud bit\" is not. In 4/4 every measure holds four quarter-note beats, so the count restarts at each bar line.",
                "It is the chunk of music between two vertical lines. Many editions number every system's first measure in small type above the staff.",
                "Number the first eight measures of a piece in pencil. Then play measure 5 on its own. Being able to start anywhere is what separates practicing from playing through.",
                related: new[] { "bar-line", "time-signature", "anacrusis" }),

            Term("whole-note", "Whole Note", "whole note",
                "A whole note is a hollow note head with no stem, and it lasts four beats in common time, a full measure of 4/4.",
                "It is the longest note in ordinary use, and the reference every other value is divided from: two half notes, four quarter notes, eight eighth notes all fill the same space.",
                "An empty oval with nothing attached. If a note has no stem at all, it is a whole note.",
                "Find a whole note in any piece, play it, and count four out loud while it rings. Most beginners cut long notes short; counting is the fix.",
                related: new[] { "half-note", "quarter-note", "whole-rest", "time-signature" },
                secondaries: new[] { "whole note in music", "a whole note" }),

            Term("half-note", "Half Note", "half note",
                "A half note is a hollow note head with a stem, and it lasts two beats in common time, half a whole note.",
                "Hollow head means long; a stem halves it. That is the whole system: each added feature halves the value, from whole note to half to quarter to eighth.",
                "An empty oval with a straight line coming off it. Compare it with a quarter note, which is the same shape filled in.",
                "Find a half note and a quarter note in the same piece and play them one after the other, counting \"one-two\" then \"one\". The difference should be obvious in your hand, not just on the page.",
                related: new[] { "whole-note", "quarter-note", "dotted-note", "half-rest" }),

            Term("quarter-note", "Quarter Note", "quarter note",
                "A quarter note is a filled-in note head with a stem, and it lasts one beat in common time.",
                "This is the beat you tap your foot to in most music. Four of them fill a measure of 4/4, which is why that time signature is called common time.",
                "A solid black oval with a stem and no flag. If a note is filled in and has nothing hanging off the stem, it is a quarter note.",
                "Tap a steady pulse and play the quarter notes in the first line of any piece, one per tap. If you have to rush to keep up, tap slower, the tempo is yours to choose while learning.",
                related: new[] { "half-note", "eighth-note", "quarter-rest", "time-signature" }),

            Term("eighth-note", "Eighth Note", "eighth note",
                "An eighth note is a filled note head with a stem and one flag, and it lasts half a beat in common time. Two of them fill one quarter-note beat.",
                "When several appear together their flags are joined into a beam, which is easier to read and tells you at a glance how they group. A beam is not a different note value; it is the same eighth notes tidied up.",
                "A filled note with a single flag, or joined to its neighbors by one thick beam.",
                "Find a beamed group of eighth notes and count \"one-and two-and\" through it. Say the \"and\" out loud, the off-beat is where evenness is won or lost.",
                related: new[] { "quarter-note", "sixteenth-note", "eighth-rest", "triplet" },
                secondaries: new[] { "8th note" }),

            Term("sixteenth-note", "Sixteenth Note", "sixteenth note",
                "A sixteenth note has two flags (or two beams) and lasts a quarter of a beat in common time. Four of them fit into one quarter-note beat.",
                "Sixteenths are where a piece starts to feel fast, but the tempo has not changed, only the subdivision. Practicing them slowly with a steady count is what makes them even later.",
                "Two flags on the stem, or two thick beams joining a group. Count the beams: one beam is eighths, two is sixteenths.",
                "Find a group of four sixteenths and count \"one-e-and-a\" through it, one syllable per note, as slowly as you like.",
                related: new[] { "eighth-note", "quarter-note", "triplet" }),

            Term("dotted-note", "Dotted Note", "dotted note",
                "A dot after a note head adds half of that note's value again. A dotted half note lasts three beats; a dotted quarter lasts one and a half.",
                "The rule is always the same, whatever the note: original value plus half of it. It is not \"a bit longer\", it is exactly one and a half times, and playing it as anything else is the most common rhythm error in beginner piano.",
                "A small dot immediately to the right of the note head, level with it. Do not confuse it with a staccato dot, which sits above or below the note.",
                "Find a dotted quarter note. Count \"one-and-two\" and hold it across all three syllables, then play the note that follows exactly on \"and\".",
                related: new[] { "half-note", "quarter-note", "tie", "staccato" },
                secondaries: new[] { "dotted notes" }),

            Term("tie", "Tie", "tie in music",
                "A tie is a curved line joining two notes of the same pitch. You play the first one and hold it through the second, rather than playing it again.",
                "Ties exist because a note sometimes needs to last across a bar line, where no single symbol can express it. Two tied quarter notes across a bar line are one note lasting two beats.",
                "A curve joining two note heads at the same height. If the two heads are at *different* heights, it is a slur and means something else.",
                "Find a tie crossing a bar line, play the first note, and count through both without re-striking. Then play it wrongly on purpose and hear the difference.",
                related: new[] { "slur", "dotted-note", "bar-line", "legato" }),

            Term("triplet", "Triplet", "triplet music",
                "A triplet is three notes played in the time of two of the same value, marked with a small 3 above or below the group.",
                "It is how music borrows a different subdivision for a moment. Three triplet eighth notes fill exactly one quarter-note beat, so the beat does not change, only how it is divided.",
                "Look for a small 3 over a group of notes, usually with a bracket or a beam holding the group together.",
                "Say \"tri-pl-et\" evenly on one beat, tapping the beat with your other hand. Then play the triplet in the music the same way.",
                related: new[] { "eighth-note", "quarter-note", "time-signature" }),

            Term("whole-rest", "Whole Rest", "whole rest",
                "A whole rest is a small filled rectangle hanging below the fourth line of the staff. It means silence for a whole measure.",
                "It means the whole bar off, whatever the time signature says, a whole rest in 3/4 is three beats of silence, not four. That is the one exception worth remembering about rests.",
                "A little block hanging *under* a line. The half rest is the same shape sitting *on* a line, which is the pair everyone mixes up.",
                "Find a whole rest and count the full measure out loud while playing nothing. Silence is part of the music, and counting through it is how it stays in time.",
                related: new[] { "half-rest", "quarter-rest", "measure" }),

            Term("half-rest", "Half Rest", "half rest",
                "A half rest is a small filled rectangle sitting on top of the middle line of the staff. It means two beats of silence in common time.",
                "Whole rest hangs, half rest sits. Some people remember it as the whole rest being heavier, so it falls below the line, silly, and it works.",
                "A block resting on the third line. Compare it with a whole rest, which hangs from the fourth.",
                "Find a half rest, count two beats of silence, and come in exactly on the next beat. Coming in early after a rest is the most common ensemble mistake there is.",
                related: new[] { "whole-rest", "quarter-rest", "measure" }),

            Term("quarter-rest", "Quarter Rest", "quarter rest",
                "A quarter rest is the squiggle that means one beat of silence in common time.",
                "It has no obvious logic to its shape, which is why everyone just learns it by sight. One quarter rest equals one quarter note of silence.",
                "A zigzag symbol standing upright in the middle of the staff.",
                "Find a quarter rest and play the bar it is in, counting all four beats aloud and lifting your hand cleanly on the rest.",
                related: new[] { "quarter-note", "half-rest", "eighth-rest" }),

            Term("eighth-rest", "Eighth Rest", "eighth rest",
                "An eighth rest is a small slanted stroke with a single flag, meaning half a beat of silence.",
                "Like notes, rests gain a flag for each halving: one flag is an eighth, two flags is a sixteenth. The count is the same as reading a beam.",
                "A short diagonal line with one little hook at the top, sitting in the middle of the staff.",
                "Find an eighth rest on an off-beat and count \"one-and\" through the beat, resting exactly on the \"and\".",
                related: new[] { "eighth-note", "quarter-rest", "sixteenth-note" },
                secondaries: new[] { "8th rest" }),

            Term("sharp", "Sharp", "sharp in music",
                "A sharp (♯) raises a note by one semitone, the very next key to the right, black or white.",
                "A sharp in front of a note applies for the rest of that measure, and to that pitch only. A sharp in the key signature applies to every octave, for the whole piece, until told otherwise.",
                "A hash-like symbol immediately to the left of a note head, or in the group of symbols just after the clef.",
                "Play any white key, then play the key immediately to its right. That is the sharp. Do it from E and notice the next key is white. F. Sharps are not always black keys.",
                "F4 F#4",
                related: new[] { "flat", "natural", "accidental", "key-signature" }),

            Term("flat", "Flat", "flat in music",
                "A flat (♭) lowers a note by one semitone, the very next key to the left, black or white.",
                "Same rules as a sharp: inside a measure it applies to that pitch for the rest of the bar; in the key signature it applies to every octave for the whole piece.",
                "A symbol like a lower-case b immediately to the left of a note head, or after the clef in the key signature.",
                "Play any white key, then the key immediately to its left. Do it from C and notice you land on a white key, B. Flats are not always black keys either.",
                "B4 Bb4",
                related: new[] { "sharp", "natural", "accidental", "key-signature" }),

            Term("natural", "Natural Sign", "natural sign music",
                "A natural (♮) cancels a sharp or a flat, returning the note to its unaltered pitch for the rest of the measure.",
                "It is the undo button. It matters most against the key signature: in a piece with F♯ in the signature, a natural in front of an F means play the white key this time.",
                "A small upright symbol like a stylized box with two tails, immediately to the left of a note head.",
                "Find a natural sign in a piece with a key signature. Play the note as the signature says, then as the natural says, and hear which one the composer wanted.",
                related: new[] { "sharp", "flat", "accidental", "key-signature" }),

            Term("accidental", "Accidental", "accidental in music",
                "An accidental is any sharp, flat or natural written in front of a note, changing its pitch for the rest of that measure.",
                "Accidentals are local. They last until the next bar line and apply only to the exact pitch they were written on, a sharp on the middle-C-line F does not sharpen the F an octave up.",
                "A ♯, ♭ or ♮ sitting immediately before a note head, rather than in the group after the clef.",
                "Find an accidental, then check whether the same note appears again later in that measure. If it does, it is still altered, that is the rule people miss most often.",
                related: new[] { "sharp", "flat", "natural", "double-sharp", "key-signature" }),

            Term("double-sharp", "Double Sharp", "double sharp",
                "A double sharp (𝄪, written like an x) raises a note by two semitones, two keys to the right.",
                "It looks exotic and is really just bookkeeping: in a key that already sharpens F, raising F again has to be written as F double sharp rather than G, because the letter name matters to the key's spelling.",
                "A small x immediately before a note head. It is uncommon and almost always appears in sharp keys.",
                "Find one, work out which key it lands on, then say the letter name out loud. F𝄪 is the G key, but it is *called* F double sharp.",
                related: new[] { "sharp", "double-flat", "accidental" }),

            Term("double-flat", "Double Flat", "double flat",
                "A double flat (♭♭) lowers a note by two semitones, two keys to the left.",
                "The mirror of the double sharp, and there for the same reason: the letter name has to stay right for the key, even when the key on the piano has another name.",
                "Two flat symbols side by side before a note head. Rare, and almost always in flat keys.",
                "Find one, play the key it means, then name it both ways. B♭♭ is the A key, but calling it A would break the spelling of the scale it belongs to.",
                related: new[] { "flat", "double-sharp", "accidental" }),

            Term("octave-sign", "Octave Sign (8va)", "8va meaning",
                "The meaning of 8va above a passage: play it one octave higher than written. 8vb below means one octave lower, and the dashed line shows how far the instruction lasts.",
                "Composers use it to escape ledger lines. Printed where it sounds, a high run sits six ledger lines above the treble staff and takes a second look to read; with 8va over it, the same run sits on the staff and reads at a glance. The notes do not change, only where they are printed.",
                "A small 8va or 8 with a dashed line running above (or below) the notes, ending in a short downward hook at the last note it covers.",
                "Play an 8va bar as printed, then again an octave up. The second one is the composer's, and the hop between the two is the whole meaning of the sign.",
                related: new[] { "ledger-lines", "staff", "middle-c" }),

            Term("time-signature", "Time Signature", "time signature",
                "The time signature is the pair of numbers after the clef. The top number says how many beats are in each measure; the bottom says which note value gets one beat.",
                "In 4/4 there are four beats per bar and a quarter note is one beat. In 3/4 there are three, which is why waltzes feel like they do. In 6/8 the eighth note is the beat and they group in twos of three.",
                "Two numbers stacked at the start of the piece, right after the key signature. It is written once and holds until it changes.",
                "Read the time signature of any piece, then count that many beats per measure through the first line. If the count comes out even at every bar line, you have read it right.",
                related: new[] { "measure", "bar-line", "key-signature", "quarter-note" }),

            Term("key-signature", "Key Signature", "key signature",
                "The key signature is the group of sharps or flats just after the clef. It applies to every note of those letter names, in every octave, for the whole piece.",
                "It saves writing an accidental on every single altered note. Sharps always appear in the order " +
                "F C G D A E B, and flats in the reverse, so the number of symbols tells you the key without counting the notes.\n\n" +
                KeySignatureChart(),
                "The symbols between the clef and the time signature. If there are none, the piece is in C major or A minor.",
                "Count the sharps or flats in any piece, then name the key. One sharp is G major; two is D major; one flat is F major.",
                related: new[] { "sharp", "flat", "accidental", "time-signature" },
                secondaries: new[] { "key signature chart", "minor key signatures" }),

            Term("anacrusis", "Pickup (Anacrusis)", "pickup measure",
                "A pickup, also called an anacrusis, is an incomplete measure at the start of a piece, holding the note or notes that lead into the first full bar.",
                "The beats missing from the pickup are usually made up at the very end of the piece, so the two incomplete bars add up to one whole one. Happy Birthday starts on a pickup, which is why the first syllable feels like it arrives early.",
                "A first measure with fewer beats than the time signature says. Count them: 4/4 with a single quarter note before the first bar line is a pickup.",
                "Find a piece with a pickup and count the missing beats out loud before playing. Starting on the right beat is what makes the phrase land where it should.",
                related: new[] { "measure", "time-signature", "bar-line" }),

            Term("tempo-marking", "Tempo Marking", "tempo marking",
                "A tempo marking is the word or metronome number at the top of a piece saying how fast to play it. Andante, Allegro, or something like ♩ = 96.",
                "The Italian words describe a character as much as a speed: Andante is \"walking\", Allegro is \"cheerful\" as much as \"fast\". A metronome number removes the ambiguity, which is why modern editions usually give both.",
                "Above the staff at the very start, in italics or with a note symbol and a number.",
                "Set a metronome to the marked tempo and listen before you play. If it is faster than you can play accurately, halve it, the marking is the destination, not the starting point.",
                related: new[] { "dynamics", "measure" }),

            Term("dynamics", "Dynamics", "dynamics in music",
                "Dynamics are the letters under the staff telling you how loud to play: p is soft, f is loud, and mp and mf are the moderate versions of each.",
                "They are relative, not absolute. A p after a long f passage is quieter than a p at the start of a quiet piece, because the ear judges loudness by comparison. In piano dynamics, the two hands often play at different levels, with the melody louder than its accompaniment. Playing everything at one volume is the fastest way to sound mechanical.",
                "Italic letters below the staff, p, pp, mp, mf, f, ff, placed where the change begins.",
                "Play a line at f, then the same line at p. If the two sound the same, you have found the thing to work on this week.",
                related: new[] { "crescendo", "diminuendo", "accent", "tempo-marking" },
                secondaries: new[] { "piano dynamics" }),

            Term("crescendo", "Crescendo", "crescendo",
                "A crescendo means get gradually louder. It is written as cresc. or as a hairpin that opens to the right.",
                "The word means \"growing\", and the shape is a picture of it. What matters is that it is gradual: the whole point is the journey, so arriving at the loud end in the first bar wastes it.",
                "A long angle below the staff, narrow end first, opening as it goes right.",
                "Find a crescendo and play it in four steps rather than one, soft, a bit more, more again, loud. Controlled is more convincing than sudden.",
                related: new[] { "diminuendo", "dynamics", "accent" }),

            Term("diminuendo", "Diminuendo (Decrescendo)", "diminuendo",
                "A diminuendo means get gradually softer. It is written as dim., decresc., or a hairpin that closes to the right.",
                "It is the crescendo backwards, and it is harder: getting quieter without also getting slower takes deliberate practice, because the two feel connected and are not.",
                "A long angle below the staff, wide end first, narrowing as it goes right.",
                "Play a descending scale with a diminuendo while tapping a steady beat with your other hand. Keeping the beat steady while the volume drops is the skill.",
                related: new[] { "crescendo", "dynamics" }),

            Term("staccato", "Staccato", "staccato",
                "A staccato dot above or below a note head means play it short and detached, roughly half its written length, with silence filling the rest.",
                "Staccato is about separation, not about hitting the key harder. The note still has whatever dynamic is marked; it simply stops early.",
                "A dot directly above or below the note head. A dot to the *right* of the head is a dotted note, which means the opposite.",
                "Play a line of quarter notes legato, then staccato, with the same volume. The only thing that should change is how long each note lasts.",
                related: new[] { "legato", "accent", "dotted-note", "slur" }),

            Term("legato", "Legato", "legato",
                "Legato means play smoothly and connected, with each note lasting until the next one begins.",
                "On the piano it is a finger skill: you hold one key until the moment the next sounds, so there is no gap. It is what makes a melody sound sung rather than typed.",
                "The word legato under the staff, or a long slur curving over a group of notes.",
                "Play five notes and listen for a gap between any two. If you hear one, you lifted early, hold each key until the next sounds.",
                related: new[] { "slur", "staccato", "tie", "dynamics" }),

            Term("slur", "Slur", "slur in music",
                "A slur is a curved line over a group of notes at different pitches, meaning play them smoothly and connected as one phrase.",
                "The last note under a slur is usually shortened slightly, which is how phrasing gets its shape.",
                "It looks like a tie but does a different job: a tie joins two of the *same* pitch into one longer note, a slur joins *different* pitches into one phrase. A curve spanning several notes at different heights on the staff.",
                "Find a slur and play the group in one breath, imagine singing it. Then play the same notes detached and hear how much the curve was doing.",
                related: new[] { "tie", "legato", "staccato" },
                secondaries: new[] { "slur music", "slur vs tie", "slur piano" }),

            Term("accent", "Accent", "accent in music",
                "An accent (>) above or below a note means play that note louder than the ones around it.",
                "It is a local instruction, not a dynamic change: the passage stays at its marked volume and one note leans out of it. Accents are how a rhythm gets its character, especially off the beat.",
                "A small sideways v above or below the note head, pointing right.",
                "Play a bar of even eighth notes, then play it again with an accent on every third note. Same notes, entirely different music.",
                related: new[] { "dynamics", "staccato", "crescendo" }),

            Term("fermata", "Fermata", "fermata",
                "A fermata, the dot under an arc, sometimes called a bird's eye, means hold the note or rest longer than its written value, for as long as the music seems to want.",
                "There is no fixed length. A fermata at the end of a phrase is usually about double; one at the end of a piece can be much longer. It is one of the few places notation hands the decision to the player.",
                "A semicircle with a dot underneath, sitting above a note or rest.",
                "Find a fermata, play up to it, and hold the note while counting to four. Then try eight. One of them will sound right and the other will not.",
                related: new[] { "tempo-marking", "whole-rest" }),

            Term("trill", "Trill", "piano trill",
                "A trill means alternate the written note with the note above it, quickly, for the written length.",
                "The note above is the next step of the key, a semitone or a tone. A sharp or a flat in that key is what decides the size of the step. The starting note depends on the period: Baroque trills usually begin on the upper note, and later music usually begins on the written note. Both are the usual way, and the notes around the trill can reverse them.",
                "The letters tr above the note head, often followed by a wavy line. A slur is a curve over several notes; this mark is the letters, not the curve.",
                "Name the written note and the note above it, then alternate them evenly for the written length. Try the upper note first, then the written note first, and keep the start the period asks for. A short note, a sixteenth note, still means the same alternation, only fewer times. A slur joins different pitches into one phrase, and a fermata holds a note still; neither one is a trill.",
                related: new[] { "fermata", "sixteenth-note", "slur", "sharp", "flat" }),

            Term("pedal-marking", "Pedal Marking", "piano pedal markings",
                "A pedal marking tells you when to press and release the sustain pedal: Ped. where it goes down, an asterisk or the end of a bracket where it comes up.",
                "The pedal holds notes after your fingers leave the keys. Held through a chord change it blurs two harmonies together, which is why the release marks matter as much as the presses.",
                "The word Ped. or a long bracket below the bass staff, with a notch or a star where the pedal lifts.",
                "Play a chord, hold the pedal, and change to another chord without lifting. Then do it again, lifting the pedal exactly as the new chord sounds. The second one is what the marking is asking for.",
                related: new[] { "legato", "dynamics" }),

            Term("fingering-numbers", "Fingering Numbers", "piano fingering numbers",
                "The small numbers above or below notes are fingering: 1 is the thumb, 2 the index finger, and so on to 5 for the little finger, the same numbering on both hands.",
                "Fingering is not a suggestion about comfort; it is a plan for the next few bars. The reason a passage marked 1-2-3-1 works is that the thumb crossing under sets your hand up for what comes after.\n\n" + FingeringChart,
                "Small digits 1 to 5 printed close to the note heads, usually only where the editor thought a choice mattered.",
                "Play a scale with the printed fingering, then play it using whichever fingers you like. The second one runs out of hand within an octave, which is the point.",
                related: new[] { "legato", "staff" },
                secondaries: new[] { "piano fingering chart", "piano fingering" }),

            Term("chord-symbol", "Chord Symbol", "chord symbols",
                "A chord symbol is the letter name printed above the staff. C, Am, G7, naming the harmony so you can play it your own way rather than note for note.",
                "The staff says which notes; the symbol says which chord. Under a melody, G7 lets you play G, B, D and F as a block, as a broken chord, or as a bass G with two notes above it, and all three are right. A songbook prints symbols because an accompaniment is a choice.",
                "Capital letters above the top staff, with a suffix: m for minor (Am), 7 for a dominant seventh (G7), maj7, sus4, dim. A slash (C/E) puts a different note in the bass.",
                "Take a lead sheet with C, F and G7 on it. Play each chord in the right hand and its root in the left, and keep time with the melody. That is an accompaniment, learned in two minutes.",
                related: new[] { "dynamics", "staff" }),

            Term("repeat-sign", "Repeat Sign", "repeat sign music",
                "A repeat sign is a double bar line with two dots. Play up to it, then go back to the matching sign facing the other way, or to the beginning if there is none, and play the section again.",
                "The dots always face the music to be repeated. That one detail is enough to read any repeat correctly, including the ones nested inside a longer form.",
                "A thick and thin bar line with two dots stacked either side of the middle line.",
                "Find a repeat in any piece and trace the route with a finger before playing: forward to the sign, back to its partner, forward again. Sight-reading repeats wrong is a navigation problem, not a playing one.",
                related: new[] { "first-and-second-endings", "bar-line", "da-capo", "coda" }),

            Term("first-and-second-endings", "First and Second Endings", "first and second endings",
                "First and second endings are the bracketed bars marked 1. and 2. Play the first ending, take the repeat, then skip it and play the second ending instead.",
                "A repeated verse needs two different last bars: one that leads back to the start and one that leads on to whatever comes next. Writing the verse out twice would double the page, so the brackets fit both endings into one copy.",
                "Brackets above the staff with 1. and 2. printed inside them, beside a repeat sign. Each bracket covers one or more bars.",
                "Trace the route with a finger before you play, not during: through bracket 1, back to the repeat sign, then over bracket 1 and into bracket 2.",
                related: new[] { "repeat-sign", "bar-line", "coda" }),

            Term("da-capo", "Da Capo (D.C.)", "da capo",
                "D.C. means go back to the beginning. D.C. al Fine means go back and stop at the word Fine; D.C. al Coda means go back and jump to the coda when you reach the coda sign.",
                "Da capo is Italian for \"from the head\". It is a way of writing an A-B-A form without printing the A section twice, and it is why a two-page piece can be three minutes long.",
                "The letters D.C. below the staff, usually with al Fine or al Coda after them.",
                "Find a D.C. and mark the route in pencil, to the top, then where you stop or jump. Getting lost at a D.C. is the most common sight-reading derailment there is.",
                related: new[] { "dal-segno", "coda", "repeat-sign" }),

            Term("dal-segno", "Dal Segno (D.S.)", "dal segno",
                "D.S. means go back to the sign (𝄋), not to the beginning. D.S. al Coda means go back to the sign and then jump to the coda when you reach the coda mark.",
                "Dal segno exists for pieces where the repeat starts partway in, an introduction that should not be played twice, for instance.",
                "The letters D.S. below the staff, and an ornate S-with-a-slash symbol earlier in the piece.",
                "Find the D.S. and its sign, then trace the whole route including the coda jump before you play a note.",
                related: new[] { "da-capo", "coda", "repeat-sign" }),

            Term("coda", "Coda", "coda in music",
                "A coda is the ending section of a piece, marked with a circle-and-cross symbol. You jump to it from a To Coda mark after taking a D.C. or D.S. repeat.",
                "Coda is Italian for \"tail\". The jump only happens on the repeat pass, the first time through you play straight past the To Coda mark as though it were not there.",
                "A circle with a cross through it, above the staff, both where you leave and where you land.",
                "Find both coda symbols in a piece and trace the jump. Then play the passage twice: straight through the first time, jumping the second.",
                related: new[] { "da-capo", "dal-segno", "repeat-sign", "first-and-second-endings" })
        };

        /// <summary>
        /// Builds one glossary entry.
        /// </summary>
        private static NotationTerm Term(string slug, string title, string query, string answer, string detail,
            string spot, string findIt, string diagram = null, string[] related = null, string[] secondaries = null)
            => new()
            {
                Slug = slug,
                Title = title,
                Query = query,
                Answer = answer,
                Detail = detail,
                Spot = spot,
                FindIt = findIt,
                DiagramNotes = diagram,
                Related = (related ?? System.Array.Empty<string>()).ToList(),
                Secondaries = (secondaries ?? System.Array.Empty<string>()).ToList()
            };

        /// <summary>
        /// Both lists, from the same range of the engine the Key Signatures page
        /// reads from, so the two can never disagree about which key has how
        /// many accidentals.
        /// </summary>
        private static string KeySignatureChart()
        {
            // Only major-mode keys are listed in the chart. The one minor key that appears comes
            // from MusicPageFacts.Relative further down.
            var majors = MusicPageFacts.Keys.Where(k => k.Mode == SongKeyMode.Major).ToList();
            // Single throws unless exactly one major key in MusicPageFacts.Keys has an empty
            // accidental list. A key data change that adds a second such key, or removes the only
            // one, makes the next read of Terms throw.
            var cOrAm = majors.Single(k => !k.GetAccidentals().Any());

            // Builds one comma-separated side of the chart: the sharp keys when passed true, the
            // flat keys when passed false. It is called twice, once for each side.
            string Steps(bool sharp)
            {
                // Keys are ordered by how many accidentals they carry. OrderBy is stable, so keys
                // with equal counts keep their order from MusicPageFacts.Keys.
                var keys = majors
                    .Where(k =>
                    {
                        // The accidental list is read once for the filter, then again for ordering
                        // and labelling, so GetAccidentals runs several times per key.
                        var accidentals = k.GetAccidentals();
                        // The Any check drops accidental-free keys before accidentals[0] is read,
                        // so the indexer never runs on an empty list. The comparison parses as
                        // (ToAccidentalValue(...) > 0) == sharp, because > binds tighter than ==.
                        // A positive value for the first accidental puts the key on the sharp
                        // side; zero or below puts it on the flat side.
                        return accidentals.Any() &&
                               Veldetro.Core.Sounds.Notes.NoteProperNames.ToAccidentalValue(accidentals[0]) > 0 == sharp;
                    })
                    .OrderBy(k => k.GetAccidentals().Count)
                    .ToList();
                // Each entry pairs a count word with a key link, so one side reads like "one" plus
                // a key link, "two" plus the next link, and so on, in rising accidental count.
                return string.Join(", ",
                    keys.Select(k => $"{CountWord(k.GetAccidentals().Count)} {KeyLink(k)}"));
            }

            // The key that MusicPageFacts.Relative returns for the accidental-free major is linked
            // first in the sentence, ahead of that major, as the minor half of the pair.
            var minorOf = MusicPageFacts.Relative(cOrAm);
            // The returned markdown is appended to the key signature entry's detail text after a
            // blank line. Its links therefore land in that entry's opening section and pass
            // through LinkifyPlain with the rest of the detail.
            return $"A minor key shares its relative major's signature: {KeyLink(minorOf)} and {KeyLink(cOrAm)} are the " +
                   $"pair with no sharps or flats. The chart reads the order F C G D A E B, and flats in " +
                   $"reverse, as keys: sharps {Steps(true)}; flats {Steps(false)}.";
        }

        /// <summary>
        /// Spells out counts one through seven. Any other value falls back to digits, so 8 renders
        /// as 8 and 0 as 0. Steps never passes zero, because it only includes keys with at least
        /// one accidental.
        /// </summary>
        private static string CountWord(int n) => n switch { 1 => "one", 2 => "two", 3 => "three", 4 => "four", 5 => "five", 6 => "six", 7 => "seven", _ => n.ToString() };

        /// <summary>
        /// The link text is the spaced note name with spaces replaced by hyphens and lower-cased,
        /// followed by a space and the lower-cased mode, so a major key ends in the word major. The
        /// target is a root-relative path built from KeyPageGenerator.PageId, so these links follow
        /// whatever IDs the key pages use.
        /// </summary>
        internal static string KeyLink(KeySignature key) =>
            $"[{Veldetro.Core.Sounds.Notes.NoteProperNames.ToSpacedString(key.NoteName).Replace(" ", "-").ToLowerInvariant()} {key.Mode.ToString().ToLowerInvariant()}](/{KeyPageGenerator.PageId(key)})";
    }
}
