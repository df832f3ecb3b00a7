/*
 * Builds one markdown web page for every key in MusicPageFacts.Keys. Build gathers the key's
 * scale, triads, sevenths, roman numerals, relative key and parallel key once, then passes them to
 * private text helpers that each return one section body. All the numeral, triad and seventh lists
 * are indexed by scale degree 0 to 6 in step with each other. The tonic, subdominant and dominant
 * sections also get a keyboard diagram. Keyword ownership lives in the shared context, so the
 * order in which Generate builds the keys decides which page gets a keyword that several pages
 * want.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// One page per key: the key signature, the notes in order with their degree names and roman
    /// numerals, the seven triads, the seven sevenths, four progressions spelled for that key, the
    /// relative, parallel and neighbouring keys, a "what to practice" order, and a keyboard on each of
    /// the tonic, subdominant and dominant chords.
    /// </summary>
    public class KeyPageGenerator : IWebPageGenerator
    {
        /// <summary>Under <c>music-theory</c> next to every other key and chord page.</summary>
        public const string Parent = "sheet-music/music-theory";

        public string Name => "key-of-x";

        public bool RewritesItsPages => false;

        /// <summary>
        /// Gives every key page the id "sheet-music/music-theory/key-of-" plus the key slug. Build
        /// uses it for this page's own Id and again for the links to the relative, parallel and
        /// circle-neighbour pages, so those links only match if every key page gets its id from
        /// this same method.
        /// </summary>
        public static string PageId(KeySignature key) => $"{Parent}/key-of-{MusicPageFacts.KeySlug(key)}";

        /// <summary>
        /// Builds one page per key in the order MusicPageFacts.Keys yields them, which is the order
        /// in which keywords are claimed through the context.
        /// </summary>
        public List<GeneratedWebPage> Generate(WebPageGeneratorContext context)
            => MusicPageFacts.Keys.Select(k => Build(context, k)).ToList();

        private GeneratedWebPage Build(WebPageGeneratorContext context, KeySignature key)
        {
            // The spaced key name is used in titles, headings and body text, while the slug goes
            // into the page id and every section slug, so section anchors never repeat between
            // keys.
            string name     = key.GetName(" ");
            string slug     = MusicPageFacts.KeySlug(key);
            Scale scale     = key.Scale;
            var triads      = MusicPageFacts.DiatonicTriads(key);
            var sevenths    = MusicPageFacts.DiatonicSevenths(key);
            // The chord formula holds the roman numerals by degree; numerals[i], triads[i] and
            // sevenths[i] all describe the chord on scale degree i.
            var numerals    = scale.ChordFormula;
            var relative    = MusicPageFacts.Relative(key);
            var parallel    = MusicPageFacts.Parallel(key);

            string keyNotes = string.Join(" ", scale.Notes.Select(n => n.ToNoteString()));
            string triadList = string.Join(", ", triads.Select(t => t.Symbol));

            // The preview repeats the accidental phrase, the notes and the seven triad symbols,
            // and Truncate caps it at 160 characters.
            var page = new GeneratedWebPage
            {
                Id       = PageId(key),
                Title    = $"Key of {name}",
                Preview  = Truncate($"The key of {name}: {MusicPageFacts.AccidentalPhrase(key)}, the notes {keyNotes}, and all seven chords, {triadList}.", 160),
                Keywords = Keywords(context, key, name),
            };

            // Sections are added in the order that the Intro's "Below:" sentence lists them, with
            // the three chord sections placed between the triads and the sevenths.
            page.Sections.Add(new GeneratedSection
            {
                Slug    = $"key-of-{slug}",
                Heading = $"The key of {name}",
                Body    = Intro(key, name, keyNotes, triads, numerals, relative),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug    = $"{slug}-key-signature",
                Heading = $"{name} key signature",
                Body    = KeySignatureBody(key, name),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug    = $"notes-and-scale-degrees-in-{slug}",
                Heading = $"Notes and scale degrees in {name}",
                Body    = DegreesBody(key, name, numerals, triads),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug    = $"chords-in-{slug}",
                Heading = $"Chords in {name}",
                Body    = TriadsBody(name, numerals, triads),
            });

            // Tonic, subdominant and dominant, each with its own keyboard.
            foreach (int degree in new[] { 0, 3, 4 })
            {
                // Degrees 0, 3 and 4 are the tonic, subdominant and dominant. The slug lowercases
                // the numeral and turns "°" into "-dim", so a numeral "IV" gives "the-iv-chord-"
                // followed by the triad's slug. The heading is capped at 55 characters.
                var t = triads[degree];
                // Ordinal names only degrees 0, 3 and 4 in words, so the diagram caption reads,
                // for example, "the fifth chord of" the key for degree 4.
                page.Sections.Add(new GeneratedSection
                {
                    Slug     = $"the-{numerals[degree].ToLowerInvariant().Replace("°", "-dim")}-chord-{t.Slug}",
                    Heading  = Truncate($"The {numerals[degree]} chord: {t.Symbol}", 55),
                    Body     = ChordBody(t, numerals[degree], name, degree),
                    Diagram  = MusicPageFacts.Diagram(t, key, $"{t.Name} Chord in {name}", $"{t.Symbol}, the {Ordinal(degree)} chord of {name}"),
                });
            }

            // Each seventh-table row appends "7" to the degree's numeral.
            page.Sections.Add(new GeneratedSection
            {
                Slug    = $"seventh-chords-in-{slug}",
                Heading = $"Seventh chords in {name}",
                Body    = SeventhsBody(name, numerals, sevenths),
            });

            // Four mode-specific progressions, each spelled with this key's triads.
            page.Sections.Add(new GeneratedSection
            {
                Slug    = $"chord-progressions-in-{slug}",
                Heading = $"Chord progressions in {name}",
                Body    = ProgressionsBody(key, name, numerals, triads),
            });

            // NeighborBody writes the relative, parallel and neighbour names with GetName(" ").
            // The mentions use the same call, so Linkify can find that text and point it at each
            // key's PageId. context.IsPublished is passed through to Linkify unchanged.
            page.Sections.Add(new GeneratedSection
            {
                Slug    = $"relative-and-parallel-keys-of-{slug}",
                Heading = Truncate($"Relative and parallel keys of {name}", 55),
                Body    = InBodyLinks.Linkify(NeighborBody(key, name, relative, parallel),
                    new[]
                    {
                        new InBodyLinks.Mention(relative.GetName(" "), PageId(relative)),
                        new InBodyLinks.Mention(parallel.GetName(" "), PageId(parallel)),
                    }.Concat(MusicPageFacts.CircleNeighbors(key).Select(n => new InBodyLinks.Mention(n.GetName(" "), PageId(n)))),
                    context.IsPublished),
            });

            // The practice steps refer to the tonic, dominant, subdominant and submediant triads,
            // and to the four-chord progression in the section above.
            page.Sections.Add(new GeneratedSection
            {
                Slug    = $"how-to-practice-in-{slug}",
                Heading = $"How to practice in {name}",
                Body    = PracticeBody(key, name, triads, numerals),
            });

            // ExistingLinks keeps only the links whose pages exist.
            page.Relationships[""] = context.ExistingLinks(new[]
            {
                $"sheet-music/music-theory/{slug}-scale/piano",
                $"sheet-music/music-theory/{slug}-triad-chords/piano",
                PageId(relative),
                PageId(parallel),
                $"sheet-music/music-theory/the-{key.Mode.ToString().ToLowerInvariant()}-scale",
            });

            // Uses the same neighbours that the key-signature and neighbour sections name.
            string[] circleIds = MusicPageFacts.CircleNeighbors(key).Select(PageId).ToArray();
            var nextDoor = context.ExistingLinks(circleIds);
            // The named relationship group is only added when at least one neighbour page exists,
            // so the page never carries an empty group.
            if (nextDoor.Any())
                page.Relationships["Next Door on the Circle of Fifths"] = nextDoor;

            return page;
        }

        /// <summary>
        /// Offers six search phrases for the key. It keeps each phrase that no page owns yet, or
        /// that this page already owns. If every phrase belongs to another page, it falls back to
        /// "chords in" plus the key. The first kept phrase is then claimed as this page's primary.
        /// For example, if "chords in c major" is owned by another page, the kept list starts with
        /// "key of c major" and that phrase is claimed instead.
        /// </summary>
        private static List<string> Keywords(WebPageGeneratorContext context, KeySignature key, string name)
        {
            string lower = name.ToLowerInvariant();

            var wanted = new List<string>
            {
                $"chords in {lower}",
                $"key of {lower}",
                $"{lower} key signature",
                $"{lower} chord progressions",
                $"diatonic chords in {lower}",
                $"notes in {lower}",
            };

            string page = PageId(key);
            var keywords = new List<string>();
            foreach (string keyword in wanted)
            {
                // A null owner means no page has claimed the phrase yet.
                string owner = context.PrimaryOwner(keyword);
                if (owner == null || owner == page)
                    keywords.Add(keyword);
            }

            // Ensures the page always leaves with at least one keyword, even one that another page
            // owns.
            if (!keywords.Any())
                keywords.Add($"chords in {lower}");

            // Only the first kept keyword is claimed, so the page's primary follows the order of
            // the wanted list.
            context.ClaimPrimary(keywords.First(), page);
            return keywords.Take(6).ToList();
        }

        // ---- body text ---------------------------------------------------

        private static string Intro(KeySignature key, string name, string noteList, List<ChordSpelling> triads, List<string> numerals, KeySignature relative)
        {
            // A major key's relative is minor and a minor key's is major; NeighborBody uses the
            // same wording.
            string siblingMode = key.Mode == SongKeyMode.Major ? "relative minor" : "relative major";
            return
                $"The key of **{name}** has {MusicPageFacts.AccidentalPhrase(key)}. Its notes are **{noteList}**, and the seven chords built on those notes are " +
                $"**{string.Join(", ", triads.Select(t => t.Symbol))}**.\n\nThat short list is most of what you need. Learn the scale, learn those seven chords, and you can read anything, accompany anyone or " +
                $"improvise in {name} without stopping to work out what fits. The {siblingMode}, **{relative.GetName(" ")}**, uses the same key signature and the same seven notes, so learning one gets you both.\n\n" +
                $"Below: the signature, the seven degrees with their names, the seven triads and the seven sevenths with roman numerals, four progressions spelled in {name}, the keys next door, and a week's practice " +
                $"order. {triads[0].Symbol}, {triads[3].Symbol} and {triads[4].Symbol} each have a keyboard on this page that grades what you press.";
        }

        /// <summary>
        /// The signature itself, a table of its accidentals, and the accidental a reader is most likely
        /// to meet outside it.
        /// </summary>
        private static string KeySignatureBody(KeySignature key, string name)
        {
            // The signature's accidentals, read in their given order. The table numbers them by
            // that order, and the text says they are printed in that order.
            var ours     = key.GetAccidentals();
            var scale    = key.Scale.Notes;

            var body = new System.Text.StringBuilder();

            if (!ours.Any())
            {
                body.Append(
                $"{name} has an empty key signature. Nothing is sharpened or flattened, so every note you play is a white key unless the music tells you otherwise with an " +
                "accidental. That is why " + name + " is the first key most people learn, and why Chopin, who started his students on B major, called the white-key scale " +
                "the hardest to play evenly: the black keys give a hand its shape, and here there are none. The notes are the easy part. The evenness is the work.\n\n");
            }
            else
            {
                // The sign of the first accidental decides whether the whole signature is
                // described as sharps or flats.
                bool sharps   = ours[0].ToAccidentalValue() > 0;
                var  letters  = ours.Select(a => a.ToNoteLetter().ToString()).ToList();
                // Joins the letters in plain English: F, C and G gives "F, C and G"; a single F
                // gives just "F".
                string list   = letters.Count == 1
                    ? letters[0]
                    : $"{string.Join(", ", letters.Take(letters.Count - 1))} and {letters[^1]}";

                body.Append(
                $"{name} is written with {MusicPageFacts.AccidentalPhrase(key)}, printed in that order at the start of every line. From then on every {list} on the page is {(sharps ? "sharp" : "flat")}, " +
                $"in every octave, until a natural sign says otherwise.\n\n");

                body.Append("| Order | Note | What it means |\n|---|---|---|\n");
                for (int i = 0; i < ours.Count; i++)
                {
                    var a = ours[i];
                    body.Append($"| {i + 1} | {a.ToNoteString()} | every {a.ToNoteLetter()} is played " +
                        (sharps ? "a semitone higher" : "a semitone lower") + " |\n");
                }

                // Words spells out counts from one to seven; any other count is written as digits.
                body.Append($"\n{(sharps ? "Sharps" : "Flats")} are always added in the order " +
                    $"{(sharps ? "F♯ C♯ G♯ D♯ A♯ E♯ B♯" : "B♭ E♭ A♭ D♭ G♭ C♭ F♭")}, " +
                    $"so a signature with {Words(ours.Count)} of them is the first {Words(ours.Count)} of that list, every time.\n\n");
            }

            // In a minor key, scale[6] is the seventh degree, and Raised gives the spelling one
            // step higher. For example, a plain G becomes G♯ and an F♯ becomes F𝄪.
            if (key.Mode == SongKeyMode.Minor)
            {
                var leading = scale[6];
                body.Append(
                    $"The accidental you will meet most in {name} is a raised {leading.ToNoteLetter()}: {Raised(leading)} instead of {leading.ToNoteString()}. That is the harmonic " +
                    $"minor's leading tone, a half step under {scale[0].ToNoteString()}, and it turns the v chord into a major V that pulls home. Mark it in pencil the first time; after that you will expect it.");
            }
            else
            {
                // The two-neighbour sentence only runs when CircleNeighbors returns exactly two
                // keys. Each neighbour is paired with the accidental Foreign finds for it; any
                // other count gets the generic sentence.
                var neighbors = MusicPageFacts.CircleNeighbors(key);
                if (neighbors.Count == 2)
                {
                    string above = Foreign(key, neighbors[1]);
                    string below = Foreign(key, neighbors[0]);
                    body.Append(
                        $"An accidental that is not in the signature is telling you something. In {name} it is usually one of two: {Article(above)} {above}, " +
                        $"which means the music has leaned toward {neighbors[1].GetName(" ")} for a bar, or {Article(below)} {below}, which means it has leaned toward {neighbors[0].GetName(" ")}. Those are " +
                        "the notes worth marking in pencil.");
                }
                else
                {
                    body.Append("A quick check while you are reading: an accidental that is not in the signature is telling you something, usually a borrowed chord or a temporary move to a nearby key.");
                }
            }

            return body.ToString().Trim();
        }

        /// <summary>
        /// The first accidental the neighbouring key's signature has and this one lacks, or else the
        /// natural that cancels the first accidental this key has and the neighbour lacks.
        /// </summary>
        private static string Foreign(KeySignature key, KeySignature neighbor)
        {
            // Compares two signatures. For C major against G major, G's F♯ is missing from C, so
            // the result is "F♯". For G major against C major, nothing is new, so G's own F♯ gives
            // "F♮". Despite their names, the "flats" and "sharps" lists hold accidentals of either
            // kind. Identical signatures return "stray accidental".
            var ours   = key.GetAccidentals();
            var theirs = neighbor.GetAccidentals();

            var flats = theirs.Where(a => !ours.Contains(a)).ToList();
            if (flats.Any())
                return flats[0].ToNoteString();

            var sharps = ours.Where(a => !theirs.Contains(a)).ToList();
            return sharps.Any() ? $"{sharps[0].ToNoteLetter()}♮" : "stray accidental";
        }

        /// <summary>
        /// Picks "an" before notes spoken with a vowel sound, as in "an F♯", "an E♭" or "an A♮".
        /// The fallback "stray accidental" gets "a".
        /// </summary>
        private static string Article(string note)
            => "AEF".IndexOf(note[0]) >= 0 ? "an" : "a";

        private static string Words(int n) => n switch
        {
            1 => "one", 2 => "two", 3 => "three", 4 => "four", 5 => "five", 6 => "six", 7 => "seven", _ => n.ToString(),
        };

        /// <summary>
        /// Works from the NoteProperName enum name. A name ending in "Flat" drops to its bare
        /// letter (B♭ to B), one ending in "Sharp" becomes a double sharp, and a natural gains a
        /// sharp.
        /// </summary>
        private static string Raised(NoteProperName note)
        {
            string name = note.ToString();
            if (name.EndsWith("Flat"))  return note.ToNoteLetter().ToString();
            if (name.EndsWith("Sharp")) return $"{note.ToNoteLetter()}𝄪";
            return $"{note.ToNoteLetter()}♯";
        }

        private static string DegreesBody(KeySignature key, string name, List<string> numerals, List<ChordSpelling> triads)
        {
            var scale = key.Scale;

            // Only the seventh degree's name depends on the mode: "Leading tone" in major and
            // "Subtonic" in minor. The roles are indexed in step with the notes, numerals and
            // triads.
            string[] roles = key.Mode == SongKeyMode.Major
                ? new[] { "Tonic", "Supertonic", "Mediant", "Subdominant", "Dominant", "Submediant", "Leading tone" }
                : new[] { "Tonic", "Supertonic", "Mediant", "Subdominant", "Dominant", "Submediant", "Subtonic" };

            var body = new System.Text.StringBuilder();
            body.Append(
                $"Each note of the {name} scale has a job and a name. Teachers use the names; knowing them lets you talk about any key with the same seven words.\n\n");
            body.Append("| Degree | Note | Name | Chord built on it |\n|---|---|---|---|\n");
            // The loop runs once per scale note and also reads roles, numerals and triads at the
            // same index, so all four must have at least as many entries as the scale has notes.
            for (int i = 0; i < scale.Notes.Count; i++)
                body.Append($"| {i + 1} ({numerals[i]}) | {scale.Notes[i].ToNoteString()} | {roles[i]} | " + triads[i].Symbol + " |\n");

            // Degree 0 is home, degree 4 the dominant and degree 3 the subdominant, the same three
            // degrees that Build gives keyboards.
            body.Append(
                $"\nHome is **{scale.Notes[0].ToNoteString()}**. The note that wants to get back there most is **{scale.Notes[4].ToNoteString()}**, which is why a " +
                $"{numerals[4]} chord sits at the end of so many phrases. **{scale.Notes[3].ToNoteString()}** pulls too, but gently.\n\nPlay the scale slowly and " +
                $"count out loud. A week of feeling silly, and you will hear degrees instead of letters. That is the whole trick.");

            return body.ToString().Trim();
        }

        private static string TriadsBody(string name, List<string> numerals, List<ChordSpelling> triads)
        {
            var body = new System.Text.StringBuilder();
            body.Append(
                $"There are seven chords in {name}, one on each note of the scale. These are the diatonic chords: every one of them uses only notes from the key, which is why they sound like they belong together.\n\n");
            body.Append("| Numeral | Chord | Notes | Quality |\n|---|---|---|---|\n");
            for (int i = 0; i < triads.Count; i++)
                body.Append($"| {numerals[i]} | **{triads[i].Symbol}** | {triads[i].NoteList} | {triads[i].QualityName} |\n");

            // The diminished numeral is found by its "°" mark; if none carries one, the seventh
            // numeral is named instead. The suggested learning order is degrees 0, 4, 3 and then
            // 5.
            body.Append(
                $"\nCapitals are major. Lowercase is minor. The small circle on {numerals.FirstOrDefault(n => n.Contains("°")) ?? numerals[6]} means diminished, and there is exactly one of those in every key. Skip it for now; " +
                $"nobody misses it in the first year.\n\nStart with **{triads[0].Symbol}** and **{triads[4].Symbol}**. Add **{triads[3].Symbol}**, then **{triads[5].Symbol}**. Most songs you already know are those four chords in some order.");
            return body.ToString().Trim();
        }

        /// <summary>
        /// The chord's notes, what it does in the key, and how to finger it.
        /// </summary>
        private static string ChordBody(ChordSpelling chord, string numeral, string keyName, int degree)
        {
            // Build only passes degrees 0, 3 and 4, so the default branch is the dominant's text.
            string pull = degree switch
            {
                0 => "This is home. Every phrase in the key is measured against it, and most of them end on it.",
                3 => "The subdominant lifts away from home without much tension. It is the chord that makes a progression feel like it is going somewhere pleasant.",
                _ => "The dominant is the tension chord. It pulls back to the tonic hard enough that your ear finishes the phrase before your hands do.",
            };

            return
                $"**{chord.Symbol}**: {chord.NoteListCommas}. The {numeral} chord of {keyName}.\n\n{pull}\n\n" +
                $"Play it on the keyboard above: right hand thumb on the root, then fingers 3 and 5 on the other two notes. Left hand is the mirror, finger 5 on the root, then 3 and 1. Press the three keys and the page will tell you whether you found them.";
        }

        private static string SeventhsBody(string name, List<string> numerals, List<ChordSpelling> sevenths)
        {
            var body = new System.Text.StringBuilder();
            body.Append(
                $"Add one more note, a third above the top of each triad, and the seven chords of {name} become seventh chords. This is the sound of jazz and soul, and of most film music, and " +
                $"it is one finger away from what you already know.\n\n");
            body.Append("| Numeral | Chord | Notes |\n|---|---|---|\n");
            // Turns each triad numeral into a seventh numeral, so "V" is shown as "V7" next to
            // sevenths[i].
            for (int i = 0; i < sevenths.Count; i++)
                body.Append($"| {numerals[i]}7 | **{sevenths[i].Symbol}** | {sevenths[i].NoteList} |\n");

            body.Append(
                $"\nThe one to learn first is **{sevenths[4].Symbol}**, the dominant seventh. It is the strongest pull back to the tonic in tonal music, and once your ear knows it you will hear it " +
                $"coming at the end of almost every phrase.\n\nYou do not have to play all four notes. Dropping the fifth keeps the character and frees a finger, which is exactly what pianists do when the left " +
                $"hand is busy.");
            return body.ToString().Trim();
        }

        /// <summary>
        /// Each progression is a list of 0-based degrees plus a one-line reason, chosen by the
        /// key's mode; numerals and triads turn the degrees into text.
        /// </summary>
        private static string ProgressionsBody(KeySignature key, string name, List<string> numerals, List<ChordSpelling> triads)
        {
            // Degrees are 0-based.
            var menu = key.Mode == SongKeyMode.Major
                ? new[]
                {
                    (Chords: new[] { 0, 4, 5, 3 }, Why: "The four chords behind an unreasonable share of pop music."),
                    (Chords: new[] { 0, 3, 4, 0 }, Why: "The oldest cadence there is: home, away, tension, home."),
                    (Chords: new[] { 5, 3, 0, 4 }, Why: "The same four chords starting on the minor, wistful instead of bright."),
                    (Chords: new[] { 1, 4, 0 }, Why: "The jazz turnaround. Add sevenths and it is a standard."),
                }
                : new[]
                {
                    (Chords: new[] { 0, 5, 2, 6 }, Why: "The minor-key version of the pop progression."),
                    (Chords: new[] { 0, 3, 4, 0 }, Why: "Home, away, tension, home, the minor cadence."),
                    (Chords: new[] { 0, 6, 5, 4 }, Why: "A descending line that appears in everything from folk to metal."),
                    (Chords: new[] { 0, 2, 6 }, Why: "Two steps out and one strong step back."),
                };

            // Joins with en dashes. If the numerals for degrees 0, 4, 5 and 3 were I, V, vi and
            // IV, the result would be "I–V–vi–IV".
            string NumeralsOf(int[] degrees) => string.Join("–", degrees.Select(d => numerals[d]));
            string SymbolsOf(int[] degrees) => string.Join("–", degrees.Select(d => "**" + triads[d].Symbol + "**"));

            var body = new System.Text.StringBuilder();
            body.Append($"Chords in {name} are worth far more in sequence than alone. These four progressions use nothing outside the key, and between them they cover most of what you will meet.\n\n");
            body.Append("| Progression | In this key | Why it works |\n|---|---|---|\n");
            // The tuple elements named Chords and Why are deconstructed here into degrees and why.
            foreach (var (degrees, why) in menu)
                body.Append($"| {NumeralsOf(degrees)} | {SymbolsOf(degrees)} | {why} |\n");

            body.Append($"\nPlay each one four times through, left hand roots and right hand triads, before you change anything. Then try the same progression with the right hand starting from an inversion, so your hand stops jumping around the keyboard, that one change is what makes chord playing sound like music instead of exercises.");
            return body.ToString().Trim();
        }

        private static string NeighborBody(KeySignature key, string name, KeySignature relative, KeySignature parallel)
        {
            string siblingMode = key.Mode == SongKeyMode.Major ? "relative minor" : "relative major";
            var neighbors      = MusicPageFacts.CircleNeighbors(key);

            var body = new System.Text.StringBuilder();
            body.Append(
                $"**{relative.GetName(" ")}** is the {siblingMode} of {name}. Same key signature, same seven notes, different home note, so it is the same white-and-black-key geography with " +
                $"the gravity moved. If you can play one scale you can already play the other.\n\n");
            body.Append(
                $"**{parallel.GetName(" ")}** is the *parallel* key: same starting note, different signature. That is the one beginners mix up. Relative keys share notes; parallel keys share a home. Composers " +
                $"switch between parallel keys when they want the mood to change without the music going anywhere.\n\n");
            // The circle-of-fifths sentence is left out when the key has no neighbours.
            if (neighbors.Any())
                body.Append(
                    $"Next door on the circle of fifths sit {string.Join(" and ", neighbors.Select(n => $"**{n.GetName(" ")}**"))}. Those keys differ from this one by a single accidental, which is why " +
                    "a piece can slip into one of them mid-phrase and back again without anything sounding forced.");
            return body.ToString().Trim();
        }

        /// <summary>
        /// Reads triads 0, 3, 4 and 5 and numerals 0 and 4, so both lists need at least six
        /// entries.
        /// </summary>
        private static string PracticeBody(KeySignature key, string name, List<ChordSpelling> triads, List<string> numerals)
            => $"A week in {name}, fifteen minutes a day, in this order:\n\n" +
            $"1. **The scale, hands separately.** Slowly enough that you never have to correct a note. Speed is the reward for accuracy, not the route to it.\n" +
            $"2. **The tonic triad, {triads[0].Symbol}, in all three positions.** Root position, then first inversion, then second. Say which one you are playing.\n" +
            $"3. **{numerals[0]}–{numerals[4]}–{numerals[0]}.** {triads[0].Symbol} to {triads[4].Symbol} and back, until your hand finds it without looking.\n" +
            $"4. **Add {triads[3].Symbol} and {triads[5].Symbol}** and play the four-chord progression above.\n" +
            $"5. **Play something real in the key.** A hymn, a pop song, a study, anything where the chords are doing a job rather than being practiced.\n\n" +
            "If a step is not comfortable, stay on it. Nobody has ever regretted spending an extra day on step 2, and everybody who skipped it has gone back to it later.";

        /// <summary>
        /// Only the three degrees that get keyboards are named in words; any other degree falls
        /// back to its 1-based digit.
        /// </summary>
        private static string Ordinal(int degree) => degree switch { 0 => "first", 3 => "fourth", 4 => "fifth", _ => (degree + 1).ToString() };

        /// <summary>
        /// Cuts the text to max − 1 characters, trims any trailing spaces, commas and dashes, then
        /// adds "…", so the result never exceeds max. For example, a 60-character heading with max
        /// 55 keeps 54 characters, trims them, then gains the ellipsis. Text already within max is
        /// returned unchanged.
        /// </summary>
        internal static string Truncate(string value, int max)
            => value.Length > max ? value[..(max - 1)].TrimEnd(' ', ',', '—', '-') + "…" : value;
    }
}
