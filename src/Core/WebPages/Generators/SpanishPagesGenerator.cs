/*
 * Builds the Spanish-language part of the site as a list of generated pages. It makes one page per
 * chord from ChordPageGenerator's list and one per key in MusicPageFacts.Keys. It makes one scale
 * page and one triad page for each key whose English counterpart exists, plus a hub for each of
 * those four groups and a root page. Generate drives everything: each page builder fills a
 * GeneratedWebPage with an id, titles, a preview, keywords and markdown sections, many of them
 * carrying a keyboard diagram. Keywords go through Claim, which records ownership in the shared
 * context, so the order in which Generate builds pages decides which page keeps a contested
 * keyword. Relationship lists go through the context's ExistingLinks, and several body links are
 * gated by IsPublished, PageExists or HasPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// Spanish-language pages for the questions people type into a search
    /// engine — "acordes de do mayor", "tonalidad de sol mayor", "escala
    /// de fa sostenido menor" — each with the keyboard that lets them
    /// actually play what they read: the text teaches, the controls
    /// are the site.
    /// </summary>
    public class SpanishPagesGenerator : IWebPageGenerator
    {
        /// <summary>"Chordzy en español" as it is WRITTEN.</summary>
        internal const string RootTitle = "Chordzy en español";
        /// <summary>"Acordes de piano" as it is WRITTEN.</summary>
        internal const string ChordHubTitle = "Acordes de piano";
        /// <summary>"Tonalidades" as it is WRITTEN.</summary>
        internal const string KeyHubTitle = "Tonalidades";
        /// <summary>"Escalas de piano" as it is WRITTEN.</summary>
        internal const string ScaleHubTitle = "Escalas de piano";
        /// <summary>"Acordes de tríada" as it is WRITTEN.</summary>
        internal const string TriadHubTitle = "Acordes de tríada";

        public string Name { get { return "es"; } }

        public bool RewritesItsPages { get { return false; } }

        public List<GeneratedWebPage> Generate(WebPageGeneratorContext context)
        {
            // Chord pages and the chord hub both use this one list, so every chord linked from the
            // hub tables is also built as a page in this same pass.
            var chords = ChordPageGenerator.Chords;
            var pages = new List<GeneratedWebPage>();
            // Chord pages are built first, and each one calls Claim through ChordKeywords, which
            // records a primary keyword in the context. A keyword wanted both by a chord page and
            // by a later key, scale or triad page therefore stays with the chord page, because
            // Claim keeps only candidates that have no owner yet or already belong to the calling
            // page.
            pages.AddRange(chords.Select(c => Chord(context, c)));
            pages.Add(ChordHub(context, chords));

            // Key pages come from MusicPageFacts.Keys. The scale and triad pages below iterate
            // MusicPageFacts.AllKeys and keep only keys whose English page exists, so the three
            // sets of keys need not match.
            pages.AddRange(MusicPageFacts.Keys.Select(k => Key(context, k)));
            pages.Add(KeyHub(context));

            pages.AddRange(MusicPageFacts.AllKeys
                .Where(k => context.PageExists(ScalePageGenerator.PageId(k)))
                .Select(k => Scale(context, k)));
            // Each hub is added after its detail pages. The scale and triad hubs query the context
            // per key while building their tables, and TwinLink decides there whether a row links
            // to the Spanish page, the English page or nothing.
            pages.Add(ScaleChart(context));

            pages.AddRange(MusicPageFacts.AllKeys.Where(k => context.PageExists(TriadPageGenerator.PageId(k))).Select(k => Triads(context, k)));
            pages.Add(TriadHub(context));
            // The root page goes last. It claims no keywords and only links the hubs and the tools
            // area through ExistingLinks.
            pages.Add(Root(context));
            return pages;
        }

        /// <summary>
        /// The SEO title of a page whose title carries a ♭ or ♯, with the
        /// accidentals spelled out and cut to 60 characters; null for any
        /// other title.
        /// </summary>
        internal static string LetterSeoTitle(string title, params string[] ancestors)
        {
            // A title with neither ♭ nor ♯ returns null, and every caller assigns the result
            // straight to SeoTitle, so natural-note pages get a null SeoTitle.
            if (title.IndexOf('♭') < 0 && title.IndexOf('♯') < 0) return null;
            // The title is first composed with its ancestor titles through SeoTitles.Compose, then
            // passed with a fixed site-name string to CreateTitle, and only after that are the
            // accidental symbols spelled out, so the 60-character limit below applies to the
            // spelled-out text.
            var spelled = SpanishMusic.SpellAccidentals(
                IZ.Core.Navigation.CurrentPage<TuneSitePage, TuneDeepLink, TuneSitemap>.CreateTitle(SeoTitles.Compose(title, ancestors, null), "Chordzy"));
            // Past 60 characters the text is cut at the last space at or before index 60, so no
            // word is split. Example: in a 70-character string with spaces at indexes 48 and 63,
            // LastIndexOf(' ', 60) returns 48 and the first 48 characters are kept. A result of 0
            // or -1 makes the cut fall at exactly 60.
            if (spelled.Length > 60)
            {
                var cut = spelled.LastIndexOf(' ', 60);
                // After the cut, trailing spaces, pipes, em dashes and hyphens are trimmed so the
                // title does not end on a separator left over from the composed title.
                spelled = spelled.Substring(0, cut > 0 ? cut : 60).TrimEnd(' ', '|', '—', '-');
            }
            return spelled;
        }

        public static string ChordId(ChordSpelling chord)
        {
            // Public so other code can link a Spanish chord page. The path shares the chord hub's
            // own id as its prefix, and HomesBody, ChordLink and the hub tables build their chord
            // links with it.
            return "es/acordes-de-piano/" + SpanishMusic.ChordSlug(chord);
        }

        private static string KeyId(KeySignature key)
        {
            // Key pages live under the key hub's id. KeyLink, HomesBody, ChordKeywords'
            // relationships and every key-page link in this class build their paths here.
            return "es/tonalidades/" + SpanishMusic.KeySlug(key);
        }

        // ---------- Chord ----------

        private GeneratedWebPage Chord(WebPageGeneratorContext context, ChordSpelling chord)
        {
            var name = SpanishMusic.ChordName(chord);
            var notes = SpanishMusic.NoteListAnd(chord.Notes);
            // The diagrams need a key context. This one uses the chord's root and the mode
            // ChordSpelling.ModeFor returns for the chord's interval set, with SongKeyMode.Major
            // passed as its second argument. It is shared by the root-position diagram and both
            // inversion diagrams.
            var key = new KeySignature(chord.Root, ChordSpelling.ModeFor(chord.Interval, SongKeyMode.Major));
            // HomeKeys scans every key and degree once. The result feeds the opening sentence, the
            // "where it appears" section and the first two key links in the relationships.
            var homes = HomeKeys(chord);
            var slug = SpanishMusic.ChordSlug(chord);

            var page = new GeneratedWebPage();
            page.Id = ChordId(chord);
            page.Title = "Acorde de " + name;
            // The ancestors place the page under the chord hub and the Spanish root page for the
            // composed SEO title. For a chord without ♭ or ♯ in its Spanish name this stays null.
            page.SeoTitle = LetterSeoTitle("Acorde de " + name, ChordHubTitle, RootTitle);
            // Every preview in this class is cut with KeyPageGenerator.Truncate at 160 characters.
            page.Preview = KeyPageGenerator.Truncate($"El acorde de {name} ({chord.Symbol}) es {notes}. Tócalo en el teclado de esta página y aprende sus inversiones y en qué tonalidades aparece.", 160);
            page.Keywords = ChordKeywords(context, chord, name);

            // All section slugs on this page embed the chord slug, which keeps the anchors
            // different from one another. The first section states the notes and, through
            // HomesSentence, the chord's first home key.
            page.Sections.Add(new GeneratedSection
            {
                Slug = "acorde-de-" + slug,
                Heading = "Acorde de " + name,
                Body = $"El **acorde de {name} ({chord.Symbol})** está formado por **{notes}**. Toca esas {chord.Notes.Count} notas a la vez y ya lo tienes.\n\n"
                    + HomesSentence(chord, homes)
                    + "\n\nLos teclados de esta página funcionan: pulsa las notas y la página corrige lo que tocas, primero en posición fundamental y luego en las dos inversiones, que es donde tocar acordes deja de sonar a ejercicio y empieza a sonar a música.",
            });

            // Headings that include a chord symbol or other variable text are cut to 55 characters
            // with the same Truncate helper used for previews.
            page.Sections.Add(new GeneratedSection
            {
                Slug = "como-tocar-" + slug + "-en-el-piano",
                Heading = KeyPageGenerator.Truncate("Cómo tocar " + chord.Symbol + " en el piano", 55),
                Body = HowToBody(chord, notes),
                Diagram = MusicPageFacts.Diagram(chord,
                    key,
                    $"Acorde de {name} (posición fundamental)",
                    $"{chord.Symbol} en posición fundamental: {SpanishMusic.NoteList(chord.Notes)}"),
            });

            // Inversions returns at most two chords, so i is only ever 0 or 1 here. Index 0 is
            // labelled as the first inversion in InversionNames and InversionSlugs, and it is also
            // the index InversionBody checks to pick the bass wording.
            var inversions = Inversions(chord);
            for (var i = 0; i < inversions.Count; i++)
            {
                var inversion = inversions[i];
                page.Sections.Add(new GeneratedSection
                {
                    Slug = slug + "-" + InversionSlugs[i] + "-inversion",
                    Heading = KeyPageGenerator.Truncate($"{chord.Symbol} — {InversionNames[i]} inversión", 55),
                    Body = InversionBody(inversion, i),
                    Diagram = MusicPageFacts.Diagram(inversion,
                        key,
                        $"Acorde de {name} ({InversionNames[i].ToLowerInvariant()} inversión)",
                        $"{chord.Symbol} en {InversionNames[i].ToLowerInvariant()} inversión: {SpanishMusic.NoteList(inversion.Notes)}"),
                });
            }

            page.Sections.Add(new GeneratedSection
            {
                Slug = "como-se-forma-" + slug,
                Heading = KeyPageGenerator.Truncate("Cómo se forma el acorde " + chord.Symbol, 55),
                Body = FormulaBody(chord),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "donde-aparece-" + slug,
                Heading = KeyPageGenerator.Truncate("Dónde aparece " + chord.Symbol, 55),
                Body = HomesBody(chord, homes),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "practicar-" + slug,
                Heading = KeyPageGenerator.Truncate("Practicar " + chord.Symbol, 55),
                Body = ChordPracticeBody(notes),
            });

            // The related links are, in order, the chord hub, up to two home keys in the order
            // HomeKeys found them, and the English chord page. The whole list goes to
            // ExistingLinks in one call.
            var relationships = new List<string> { "es/acordes-de-piano" };
            relationships.AddRange(homes.Take(2).Select(h => KeyId(h.Key)));
            relationships.Add(ChordPageGenerator.PageId(chord));
            page.Relationships[""] = context.ExistingLinks(relationships.ToArray());
            return page;
        }

        private static List<string> ChordKeywords(WebPageGeneratorContext context, ChordSpelling chord, string name)
        {
            // Keywords use the lowercased Spanish name with accidentals spelled out, plus one
            // variant built from the ASCII form of the chord symbol. That gives both a worded form
            // and a symbol form among the candidates.
            var lower = SpanishMusic.SpellAccidentals(name.ToLowerInvariant());
            var ascii = MusicPageFacts.Ascii(chord.Symbol).ToLowerInvariant();
            var candidates = new List<string>
            {
                "acorde de " + lower,
                "acorde " + lower + " piano",
                "como tocar " + lower + " en piano",
                "notas del acorde de " + lower,
                "acorde " + ascii + " piano",
                "inversiones del acorde de " + lower,
            };
            // If every candidate already belongs to another page, Claim falls back to "acorde "
            // plus the ASCII symbol, which is added without an ownership check.
            return Claim(context, ChordId(chord), candidates, "acorde " + ascii);
        }

        private static string HomesSentence(ChordSpelling chord, List<KeyRole> homes)
        {
            // An empty home list means the chord's pitch set matched no diatonic triad or seventh
            // in any key of MusicPageFacts.Keys. The sentence then says the chord belongs to no
            // particular key.
            if (!homes.Any()) return "No pertenece a ninguna tonalidad en concreto, y justo por eso sirve para pasar de una a otra.";
            var sentence = $"Es el acorde {homes.First().Numeral} de {SpanishMusic.KeyName(homes.First().Key)}";
            // The count excludes the first home, which is named in the sentence. With three homes
            // it ends "y aparece en 2 tonalidades más."; with two it ends "1 tonalidad más."; with
            // one it just ends with a period.
            if (homes.Count > 1) sentence += $" y aparece en {homes.Count - 1} tonalidad{(homes.Count > 2 ? "es" : "")} más.";
            else sentence += ".";
            return sentence;
        }

        private static string HowToBody(ChordSpelling chord, string notes)
        {
            // Three-note chords get fingers 1-3-5 for the right hand and 5-3-1 for the left. Every
            // other note count gets the four-finger patterns 1-2-3-5 and 5-3-2-1.
            var rightDigits = chord.Notes.Count == 3 ? "1, 3 y 5" : "1, 2, 3 y 5";
            var leftDigits = chord.Notes.Count == 3 ? "5, 3 y 1" : "5, 3, 2 y 1";
            // Notes[0] is named as the note under the right thumb and the left little finger, so
            // the chord needs at least one note.
            var root = SpanishMusic.Note(chord.Notes[0]);
            return $"Mano derecha: dedos {rightDigits} sobre **{notes}**, con el pulgar en {root}.\n\n"
                + $"Mano izquierda: las mismas notas con los dedos {leftDigits}, con el meñique en {root}.\n\n"
                + "Pulsa todas las notas a la vez, no una detrás de otra, y escucha si llegan juntas. Un acorde casi simultáneo es lo que más hace que una interpretación suene mecánica, y se corrige en una semana.\n\n"
                + "Pruébalo en el teclado de arriba. Vale cualquier octava.";
        }

        private static string InversionBody(ChordSpelling inversion, int index)
        {
            // Index 0 is the first inversion, with the third (a suspended chord's second or fourth)
            // in the bass; any later index is described as having the fifth in the bass.
            var bass = index != 0 ? "la quinta en el bajo"
                : inversion.Interval == (MusicInterval.Fourth | MusicInterval.Fifth) ? "la cuarta en el bajo"
                : inversion.Interval == (MusicInterval.SecondMajor | MusicInterval.Fifth) ? "la segunda en el bajo"
                : "la tercera en el bajo";
            return $"**{SpanishMusic.NoteListAnd(inversion.Notes)}** — el mismo acorde con {bass}.\n\n"
                + "Una inversión no es un acorde nuevo: son las mismas notas en otro orden, para que la mano no tenga que saltar. Cuando dos acordes seguidos comparten notas, tocar el segundo invertido deja los dedos donde estaban y la música deja de dar tumbos.\n\n"
                + "Tócala en el teclado de arriba y vuelve después a la posición fundamental. El acorde es el mismo; la nota del bajo cambia hacia dónde tira.";
        }

        private static string FormulaBody(ChordSpelling chord)
        {
            var rows = new StringBuilder();
            // Notes[0] is the reference for every row, including its own row, where the distance
            // is 0 and the label is "fundamental".
            rows.Append($"Cuenta semitonos desde la fundamental, **{SpanishMusic.Note(chord.Notes[0])}**:\n\n");
            rows.Append("| Nota | Semitonos desde la fundamental | Intervalo |\n|---|---|---|\n");
            foreach (var note in chord.Notes)
            {
                // The double modulo keeps the distance in 0–11 even when the note's value is below
                // the root's, because C# % keeps the sign of the left operand. Example: a note
                // value of 4 and a root value of 9 give (4 − 9) % 12 = −5; adding 12 gives 7; % 12
                // leaves 7, labelled "quinta justa".
                var semitones = (((int)NoteProperNames.ToNoteName(note) - (int)NoteProperNames.ToNoteName(chord.Notes[0])) % 12 + 12) % 12;
                rows.Append($"| {SpanishMusic.Note(note)} | {semitones} | {IntervalName(semitones)} |\n");
            }
            rows.Append("\nEse patrón es el acorde. Sube la figura entera dos semitonos y tendrás el mismo acorde sobre otra fundamental: por eso aprender bien un tipo de acorde vale más que memorizar doce acordes sueltos.\n\n"
                + "Un semitono es la distancia a la tecla inmediata, blanca o negra. Cuéntalos en el teclado de arriba si los números todavía no te dicen mucho.");
            return rows.ToString().Trim();
        }

        private static string IntervalName(int semitones)
        {
            // FormulaBody only passes 0–11, so the default arm receives just 11 from it. Each
            // distance maps to one fixed label whatever the chord type, so a distance of 2 reads
            // "segunda mayor (o novena)" in a sus2 chord and in an add9 chord alike.
            switch (semitones)
            {
                case 0: return "fundamental";
                case 1: return "segunda menor";
                case 2: return "segunda mayor (o novena)";
                case 3: return "tercera menor";
                case 4: return "tercera mayor";
                case 5: return "cuarta justa";
                case 6: return "quinta disminuida";
                case 7: return "quinta justa";
                case 8: return "quinta aumentada";
                case 9: return "sexta mayor";
                case 10: return "séptima menor";
                default: return "séptima mayor";
            }
        }

        private static string HomesBody(ChordSpelling chord, List<KeyRole> homes)
        {
            // Same empty-home case as HomesSentence; here it yields two fixed paragraphs and no
            // table.
            if (!homes.Any())
            {
                return $"**{chord.Symbol}** no pertenece a ninguna tonalidad mayor ni menor. Los acordes así se usan a propósito: rompen por un momento la gravedad de la tonalidad, y por eso aparecen justo cuando una pieza está a punto de irse a otra parte.\n\n"
                    + "Lo encontrarás sobre todo como acorde de paso entre dos que sí están en la tonalidad. Tócalo y resuélvelo un semitono arriba o abajo: escucha cuánto quiere moverse.";
            }
            var rows = new StringBuilder();
            // The count in this sentence covers all homes, while the table below stops at eight
            // rows. A chord with ten homes therefore reports 10 and lists 8.
            rows.Append($"**{chord.Symbol}** es un acorde de {homes.Count} tonalidad{(homes.Count == 1 ? "" : "es")}. Saber cuáles es lo que te dice qué tocar después.\n\n");
            rows.Append("| Tonalidad | Grado |\n|---|---|\n");
            foreach (var h in homes.Take(8))
            {
                // Each row links the Spanish key page without an existence check. HomeKeys only
                // draws keys from MusicPageFacts.Keys, the same list Generate builds key pages
                // for.
                rows.Append($"| [{SpanishMusic.KeyName(h.Key)}](/{KeyId(h.Key)}) | {h.Numeral} |\n");
            }
            // Only the first home is named here, that is, the first key in MusicPageFacts.Keys
            // order whose triad or seventh matched the chord.
            rows.Append($"\nSi una pieza está en {SpanishMusic.KeyName(homes.First().Key)} y aparece este acorde, está haciendo el papel de {homes.First().Numeral}. En las demás tonalidades es el mismo acorde con otro significado, y esa es la razón de que una canción pueda cambiar de tonalidad sobre un solo acorde.");
            return rows.ToString().Trim();
        }

        private static string ChordPracticeBody(string notes)
        {
            // Takes the note list already formatted by the caller, so the practice steps name the
            // same notes as the opening section.
            return "Cinco minutos, en este orden:\n\n"
                + $"1. **Mano derecha, posición fundamental.** {notes}, a la vez, cuatro veces.\n"
                + "2. **Las dos inversiones**, en orden, subiendo y bajando. Di en voz alta en cuál estás.\n"
                + "3. **Mano izquierda sola**, los mismos tres pasos. Siempre es la mano más débil y la que todo el mundo se salta.\n"
                + "4. **Las dos manos**, con la izquierda tocando solo la fundamental mientras la derecha toca el acorde.\n"
                + "5. **Búscalo en una pieza.** Un acorde que solo has tocado aislado no se queda aprendido.\n\n"
                + "No busques velocidad aquí. Un acorde que colocas sin mirar vale más que cuatro que casi colocas deprisa.";
        }

        private static List<ChordSpelling> Inversions(ChordSpelling chord)
        {
            var result = new List<ChordSpelling>();
            // i starts at 1 and stops at 2 or at the chord's note count, whichever comes first. A
            // triad or a seventh chord gets two inversions, a two-note chord gets one, and a
            // single note gets none.
            for (ushort i = 1; i < chord.Notes.Count && i <= 2; i++)
            {
                // Each inversion keeps the chord's root and interval set, uses the same ModeFor
                // choice as the page's diagram key, and passes i as the fourth constructor
                // argument.
                result.Add(new ChordSpelling(chord.Root, chord.Interval, ChordSpelling.ModeFor(chord.Interval, SongKeyMode.Major), i));
            }
            return result;
        }

        // ---------- keys ----------

        private class KeyRole
        {
            /// <summary>
            /// Pairs a key with the Roman numeral the chord takes there. HomeKeys appends "7" to
            /// the numeral when the match came from the key's seventh chord rather than its triad.
            /// </summary>
            public KeySignature Key { get; }
            public string Numeral { get; }
            public KeyRole(KeySignature key, string numeral) { Key = key; Numeral = numeral; }
        }

        private static List<KeyRole> HomeKeys(ChordSpelling chord)
        {
            // Walks every key in MusicPageFacts.Keys and every degree of it. The result keeps key
            // order and then degree order, and that order decides which home counts as first in
            // sentences and links.
            var result = new List<KeyRole>();
            foreach (var key in MusicPageFacts.Keys)
            {
                var triads = MusicPageFacts.DiatonicTriads(key);
                var sevenths = MusicPageFacts.DiatonicSevenths(key);
                var formula = key.Scale.ChordFormula;
                // The loop runs to triads.Count but reads sevenths and the numeral formula with
                // the same index, so both need at least as many entries as the triad list.
                for (var i = 0; i < triads.Count; i++)
                {
                    // The triad check wins. The seventh at the same degree is only tested when the
                    // triad differs, so one degree adds at most one entry, while one key can still
                    // add several if the chord matches at more than one degree.
                    if (SameNotes(triads[i], chord)) result.Add(new KeyRole(key, formula[i]));
                    else if (SameNotes(sevenths[i], chord)) result.Add(new KeyRole(key, formula[i] + "7"));
                }
            }
            return result;
        }

        private static bool SameNotes(ChordSpelling a, ChordSpelling b)
        {
            // Compares the two chords as sorted lists of integer note names from
            // NoteProperNames.ToNoteName. Note order and inversion do not matter, two spellings
            // that map to the same note name compare equal, and repeated notes count because the
            // lengths must match first.
            return a.Notes.Count == b.Notes.Count && a.Notes.Select(n => (int)NoteProperNames.ToNoteName(n)).OrderBy(n => n).SequenceEqual(b.Notes.Select(n => (int)NoteProperNames.ToNoteName(n)).OrderBy(n => n));
        }

        // ---------- hub ----------

        private GeneratedWebPage ChordHub(WebPageGeneratorContext context, List<ChordSpelling> chords)
        {
            // The chord hub has a fixed intro section and then one table section per chord
            // quality, each row linking to a Spanish chord page built in the same pass.
            var page = new GeneratedWebPage();
            page.Id = "es/acordes-de-piano";
            page.Title = ChordHubTitle;
            page.Preview = KeyPageGenerator.Truncate("Todos los acordes de piano con sus notas y un teclado para tocarlos: 12 fundamentales en mayor, menor, disminuido, aumentado, 7ª, maj7, m7, sus2, sus4 y add9.", 160);
            page.Keywords = new List<string> { "acordes de piano", "acordes piano", "todos los acordes de piano", "lista de acordes de piano", "como tocar acordes en piano" };
            page.Sections.Add(new GeneratedSection
            {
                Slug = "acordes-de-piano",
                Heading = ChordHubTitle,
                Body = "Cada acorde de abajo está escrito nota por nota, dibujado en un teclado que puedes pulsar y corregido mientras lo tocas. Sin descargas ni cuenta: pulsa las notas y la página te dice si las has encontrado.\n\n"
                    + "Un acorde se nombra por su fundamental y por su tipo. **Do** es la fundamental; **mayor**, **menor**, **séptima** y el resto describen las distancias que se apilan encima. Aprende un tipo en las doce fundamentales y habrás aprendido una figura, no un dato.\n\n"
                    + "Si empiezas, toca primero las tríadas mayores y menores de Do, Fa y Sol. Con esos seis acordes se tocan muchísimas canciones de verdad.",
            });

            // Sections follow the order of ChordPageGenerator.Qualities.
            foreach (var quality in ChordPageGenerator.Qualities)
            {
                // chordsOfQuality.First() is read below for the slug, which throws on an empty
                // list. Every quality in Qualities therefore needs at least one chord in the list
                // passed in.
                var chordsOfQuality = chords.Where(c => c.Interval == quality).ToList();
                var qualityName = SpanishMusic.QualityName(quality);
                var body = new StringBuilder();
                // A quality with no entry in QualityBlurbs gets only its table.
                if (QualityBlurbs.TryGetValue(quality, out var blurb)) body.Append(blurb + "\n\n");
                body.Append("| Acorde | Notas |\n|---|---|\n");
                foreach (var chord in chordsOfQuality)
                {
                    body.Append($"| [{chord.Symbol}](/{ChordId(chord)}) | {SpanishMusic.NoteList(chord.Notes)} |\n");
                }

                // The slug drops NoteSlug(root).Length + 1 characters, the root's slug plus one
                // separator, from the first chord's slug. A chord slug of the form "<root>-<rest>"
                // yields "acordes-<rest>", which relies on ChordSlug starting with the root's
                // NoteSlug followed by one character.
                page.Sections.Add(new GeneratedSection
                {
                    Slug = "acordes-" + SpanishMusic.ChordSlug(chordsOfQuality.First()).Substring(SpanishMusic.NoteSlug(chordsOfQuality.First().Root).Length + 1),
                    Heading = KeyPageGenerator.Truncate("Acordes " + Plural(qualityName), 55),
                    Body = body.ToString().Trim(),
                });
            }

            // The hub's related links are the Spanish root, the other two Spanish hubs, and the
            // English chord sheet page and chord finder tool, all passed through ExistingLinks.
            page.Relationships[""] = context.ExistingLinks(
                "es", "es/tonalidades", "es/escalas-de-piano", "sheet-music/piano-chords", "tools/chord-finder");
            return page;
        }

        private static string Plural(string quality)
        {
            // Turns the names QualityName returns into the plural form used after "Acordes". Any
            // name without a case is returned unchanged, and the heading then reads "Acordes "
            // plus that name.
            switch (quality)
            {
                case "mayor": return "mayores";
                case "menor": return "menores";
                case "disminuido": return "disminuidos";
                case "aumentado": return "aumentados";
                case "séptima": return "de séptima";
                case "séptima mayor": return "de séptima mayor";
                case "menor séptima": return "menores con séptima";
                default: return quality;
            }
        }

        // ---------- Key ----------

        private GeneratedWebPage Key(WebPageGeneratorContext context, KeySignature key)
        {
            // All facts for the page are derived once from the key: its scale, diatonic triads and
            // sevenths, Roman numeral formula, relative key and parallel key. Several section
            // builders then share them.
            var name = SpanishMusic.KeyName(key);
            var slug = SpanishMusic.KeySlug(key);
            var scale = key.Scale;
            var triads = MusicPageFacts.DiatonicTriads(key);
            var sevenths = MusicPageFacts.DiatonicSevenths(key);
            var formula = scale.ChordFormula;
            var relative = MusicPageFacts.Relative(key);
            var parallel = MusicPageFacts.Parallel(key);
            var notes = SpanishMusic.NoteList(scale.Notes);
            // The seven triad symbols, joined with commas, are reused in the preview and in the
            // first section.
            var chordList = string.Join(", ", triads.Select(t => t.Symbol));

            var page = new GeneratedWebPage();
            page.Id = KeyId(key);
            page.Title = "Tonalidad de " + name;
            page.SeoTitle = LetterSeoTitle("Tonalidad de " + name, KeyHubTitle, RootTitle);
            page.Preview = KeyPageGenerator.Truncate($"La tonalidad de {name}: {SpanishMusic.AccidentalPhrase(key)}, las notas {notes} y sus siete acordes — {chordList}.", 160);
            page.Keywords = KeyKeywords(context, key, name);

            // A major key's relative is minor and a minor key's is major, so this phrase names the
            // other mode. NeighborBody and ScaleSignatureBody compute the same phrase on their
            // own.
            var mode = key.Mode == SongKeyMode.Major ? "relativo menor" : "relativo mayor";
            page.Sections.Add(new GeneratedSection
            {
                Slug = "tonalidad-de-" + slug,
                Heading = "La tonalidad de " + name,
                Body = $"La tonalidad de **{name}** tiene {SpanishMusic.AccidentalPhrase(key)}. Sus notas son **{notes}**, y los siete acordes que se construyen sobre ellas son **{chordList}**.\n\n"
                    + $"Esa lista corta es casi todo lo que necesitas. Aprende la escala, aprende esos siete acordes y podrás leer, acompañar o improvisar casi cualquier cosa escrita en {name} sin pararte a pensar qué encaja. El {mode}, **{SpanishMusic.KeyName(relative)}**, usa la misma armadura y las mismas siete notas, así que aprender una es aprender las dos.\n\n"
                    + "Abajo está todo escrito: la armadura, cada grado de la escala, las tríadas y las séptimas con sus números romanos, las progresiones que forman y un orden de práctica para que la tonalidad se te quede en las manos y no en el cuaderno. Tres de los acordes tienen un teclado que puedes tocar en esta misma página.",
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "armadura-de-" + slug,
                Heading = "Armadura de " + name,
                Body = SignatureBody(key, name),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "notas-y-grados-de-" + slug,
                Heading = "Notas y grados de " + name,
                Body = DegreesBody(key, name, formula, triads),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "acordes-de-" + slug,
                Heading = "Acordes de " + name,
                Body = TriadsBody(name, formula, triads),
            });

            // Only indexes 0, 3 and 4, the tonic, subdominant and dominant, get a section with a
            // playable diagram, which matches the intro's statement that three chords have
            // keyboards.
            foreach (var degree in new[] { 0, 3, 4 })
            {
                var chord = triads[degree];
                var chordName = SpanishMusic.ChordName(chord);
                // The slug lowercases the numeral and replaces the diminished sign "°" with "-dim"
                // before the chord slug. A numeral "IV" starts the slug "el-acorde-iv-".
                page.Sections.Add(new GeneratedSection
                {
                    Slug = "el-acorde-" + formula[degree].ToLowerInvariant().Replace("°", "-dim") + "-" + SpanishMusic.ChordSlug(chord),
                    Heading = KeyPageGenerator.Truncate($"{formula[degree]} — Acorde de {chordName}", 55),
                    Body = ChordRoleBody(chord, chordName, formula[degree], name, degree),
                    Diagram = MusicPageFacts.Diagram(chord, key, $"Acorde de {chordName} en {name}", $"{chord.Symbol}, el acorde {formula[degree]} de {name}"),
                });
            }

            page.Sections.Add(new GeneratedSection
            {
                Slug = "acordes-de-septima-de-" + slug,
                Heading = "Acordes de séptima de " + name,
                Body = SeventhsBody(name, formula, sevenths),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "progresiones-en-" + slug,
                Heading = "Progresiones de acordes en " + name,
                Body = ProgressionsBody(key, name, formula, triads),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "relativo-y-homonimo-de-" + slug,
                Heading = KeyPageGenerator.Truncate("Relativo y homónimo de " + name, 55),
                Body = NeighborBody(key, name, relative, parallel),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "como-practicar-" + slug,
                Heading = "Cómo practicar en " + name,
                Body = KeyPracticeBody(name, triads, formula),
            });

            // The first relationship group is the key hub, the Spanish relative and parallel key
            // pages, and the English key page, in that order.
            var relationships = new List<string> { "es/tonalidades", KeyId(relative), KeyId(parallel), KeyPageGenerator.PageId(key) };
            page.Relationships[""] = context.ExistingLinks(relationships.ToArray());
            // Circle-of-fifths neighbors go into a separately named group, which is only added
            // when ExistingLinks returns at least one of them, so that group never holds an empty
            // list.
            var circleLinks = context.ExistingLinks(MusicPageFacts.CircleNeighbors(key).Select(KeyId).ToArray());
            if (circleLinks.Any()) page.Relationships["Vecinas en el círculo de quintas"] = circleLinks;
            return page;
        }

        private static List<string> KeyKeywords(WebPageGeneratorContext context, KeySignature key, string name)
        {
            // Candidates use the lowercased name with accidentals spelled out; the fallback
            // "acordes en …" is only used if every candidate belongs to another page.
            var lower = SpanishMusic.SpellAccidentals(name.ToLowerInvariant());
            var candidates = new List<string>
            {
                $"acordes de {lower}",
                $"tonalidad de {lower}",
                $"armadura de {lower}",
                $"escala de {lower} acordes",
                $"progresiones de acordes en {lower}",
                $"notas de {lower}",
            };
            return Claim(context, KeyId(key), candidates, $"acordes en {lower}");
        }

        private static string SignatureBody(KeySignature key, string name)
        {
            // GetAccidentals returns the signature's accidentals in their written order. An empty
            // list takes the first branch and writes no table.
            var accidentals = key.GetAccidentals();
            var body = new StringBuilder();
            if (!accidentals.Any())
            {
                body.Append(name + " tiene la armadura vacía. No hay nada sostenido ni bemol, así que toda nota que toques es una tecla blanca salvo que la partitura diga otra cosa con una alteración.\n\n");
            }
            else
            {
                // Whether the signature uses sharps is read from the first accidental alone: a
                // positive accidental value means sharps, anything else means flats.
                var sharps = NoteProperNames.ToAccidentalValue(accidentals.First()) > 0;
                body.Append($"{name} se escribe con {SpanishMusic.AccidentalPhrase(key)}. Aparecen siempre en este orden en el pentagrama y afectan a **todas las octavas**, no solo a la del símbolo.\n\n");
                body.Append("| Orden | Nota | Qué significa |\n|---|---|---|\n");
                for (var i = 0; i < accidentals.Count; i++)
                {
                    var note = accidentals[i];
                    // The middle of each row drops the last character of the Spanish note name to
                    // get the bare letter name, so "Si♭" becomes "Si". This relies on the
                    // accidental being the final single character of the name.
                    body.Append($"| {i + 1} | {SpanishMusic.Note(note)} | todos los {SpanishMusic.Note(note).Substring(0, SpanishMusic.Note(note).Length - 1)} se tocan " + (sharps ? "un semitono más alto" : "un semitono más bajo") + " |\n");
                }
                // Each fixed order string lists seven accidentals. The sentence says that a
                // signature with n accidentals is the first n of that list, using
                // accidentals.Count for n.
                body.Append($"\nEl orden no cambia nunca. Los {(sharps ? "sostenidos" : "bemoles")} se añaden así: {(sharps ? "Fa♯ Do♯ Sol♯ Re♯ La♯ Mi♯ Si♯" : "Si♭ Mi♭ La♭ Re♭ Sol♭ Do♭ Fa♭")}, y una armadura es siempre los primeros {accidentals.Count} de esa lista.\n\n");
            }
            body.Append($"Un truco mientras lees: si un pasaje en {name} tiene una alteración que *no* está en la armadura, te está diciendo algo, casi siempre un acorde prestado o un paso momentáneo a una tonalidad vecina. Esas son las notas que merece la pena marcar a lápiz.");
            return body.ToString().Trim();
        }

        private static string DegreesBody(KeySignature key, string name, List<string> numerals, List<ChordSpelling> triads)
        {
            var scale = key.Scale;
            var body = new StringBuilder();
            body.Append($"Cada nota de la escala de {name} tiene un papel. Los nombres de abajo son los que usan los profesores y los libros de teoría, y conocerlos es lo que te permite hablar de música en cualquier tonalidad a la vez.\n\n");
            body.Append("| Grado | Nota | Nombre | Acorde sobre ella |\n|---|---|---|---|\n");
            // The two arrays differ only in the seventh name: "Sensible" for major and "Subtónica"
            // for minor. MajorDegreeNames and MinorDegreeNames hold the same words in lowercase
            // for the scale and triad pages.
            var names = key.Mode == SongKeyMode.Major
                ? new[] { "Tónica", "Supertónica", "Mediante", "Subdominante", "Dominante", "Superdominante", "Sensible" }
                : new[] { "Tónica", "Supertónica", "Mediante", "Subdominante", "Dominante", "Superdominante", "Subtónica" };
            // The loop follows the scale's note count but reads numerals, triads and the seven
            // names by the same index. Numerals and triads need at least as many entries as the
            // scale, and names covers seven.
            for (var i = 0; i < scale.Notes.Count; i++)
            {
                body.Append($"| {i + 1} ({numerals[i]}) | {SpanishMusic.Note(scale.Notes[i])} | {names[i]} | {triads[i].Symbol} |\n");
            }
            // Indexes 0, 4 and 3 pick the tonic, dominant and subdominant notes. The dominant
            // sentence also names numerals[4], the chord on that note.
            body.Append($"\nLa tónica, **{SpanishMusic.Note(scale.Notes[0])}**, es casa. La dominante, **{SpanishMusic.Note(scale.Notes[4])}**, es la nota que más quiere volver a ella, y por eso el acorde {numerals[4]} aparece al final de tantas frases. La subdominante, **{SpanishMusic.Note(scale.Notes[3])}**, tira más suave.\n\n"
                + "Toca la escala despacio diciendo los números en voz alta. Parece una tontería durante una semana, y después empiezas a oír grados en vez de notas, que es de lo que se trata.");
            return body.ToString().Trim();
        }

        private static string TriadsBody(string name, List<string> numerals, List<ChordSpelling> triads)
        {
            var body = new StringBuilder();
            body.Append($"Hay siete acordes en {name}, uno sobre cada nota de la escala. Todos usan solo notas de la tonalidad, y por eso suenan como si fueran de la misma familia.\n\n");
            body.Append("| Grado | Acorde | Notas | Tipo |\n|---|---|---|---|\n");
            for (var i = 0; i < triads.Count; i++)
            {
                body.Append($"| {numerals[i]} | **{ChordLink(triads[i])}** | {SpanishMusic.NoteList(triads[i].Notes)} | {SpanishMusic.QualityName(triads[i].Interval)} |\n");
            }
            // The recommended order reads triads at indexes 0, 4, 3 and 5, so the key needs at
            // least six triads.
            body.Append($"\nLos números en mayúscula son acordes mayores, en minúscula menores, y el circulito marca el disminuido. Ese único acorde disminuido es la oveja negra de toda tonalidad mayor y menor, y quien empieza puede dejarlo tranquilo una temporada.\n\nApréndelos en este orden: **{triads[0].Symbol}**, **{triads[4].Symbol}**, **{triads[3].Symbol}** y después **{triads[5].Symbol}**. Entre esos cuatro hay una cantidad enorme de música real.");
            return body.ToString().Trim();
        }

        private static string ChordRoleBody(ChordSpelling chord, string chordName, string numeral, string keyName, int degree)
        {
            string role;
            // The only caller passes degrees 0, 3 or 4, so the default arm is the dominant's text.
            switch (degree)
            {
                case 0: role = "Esto es casa. Todas las frases de la tonalidad se miden respecto a él, y la mayoría terminan en él."; break;
                case 3: role = "La subdominante se aleja de casa sin mucha tensión. Es el acorde que hace que una progresión parezca ir a un sitio agradable."; break;
                default: role = "La dominante es el acorde de tensión. Tira hacia la tónica con tanta fuerza que el oído termina la frase antes que las manos."; break;
            }
            // The link to the Spanish chord page is appended only when HasPage finds the chord's
            // root and interval set among those ChordPageGenerator builds. Otherwise the paragraph
            // ends without a link.
            return $"**{chord.Symbol}** — {SpanishMusic.NoteListAnd(chord.Notes)}. El acorde {numeral} de {keyName}.\n\n"
                + role + "\n\n"
                + $"Tócalo en el teclado de arriba: pulgar de la mano derecha en la fundamental y dedos 3 y 5 en las otras dos notas. La izquierda es el espejo: meñique en la fundamental y luego 3 y 1. Pulsa las tres teclas y la página te dirá si las has encontrado."
                + (HasPage(chord) ? $" Más sobre este acorde: [{chordName}](/{ChordId(chord)})." : "");
        }

        private static string SeventhsBody(string name, List<string> numerals, List<ChordSpelling> sevenths)
        {
            var body = new StringBuilder();
            body.Append($"Añade una nota más, una tercera por encima de cada tríada, y los siete acordes de {name} se convierten en acordes de séptima. Es el sonido del jazz, del soul y de buena parte de la música de cine, y está a un dedo de lo que ya sabes.\n\n");
            body.Append("| Grado | Acorde | Notas |\n|---|---|---|\n");
            for (var i = 0; i < sevenths.Count; i++)
            {
                body.Append($"| {numerals[i]}7 | **{sevenths[i].Symbol}** | {SpanishMusic.NoteList(sevenths[i].Notes)} |\n");
            }
            // sevenths[4] is the seventh chord on the fifth degree, which the text calls the
            // dominant seventh.
            body.Append($"\nEl primero que hay que aprender es **{sevenths[4].Symbol}**, la séptima de dominante. Es la atracción más fuerte hacia la tónica en la música tonal, y cuando el oído la conoce la oyes venir al final de casi cualquier frase.\n\nNo hace falta tocar las cuatro notas. Quitar la quinta conserva el carácter y libera un dedo, que es exactamente lo que hacen los pianistas cuando la mano izquierda está ocupada.");
            return body.ToString().Trim();
        }

        private static string ProgressionsBody(KeySignature key, string name, List<string> numerals, List<ChordSpelling> triads)
        {
            // Each progression is a tuple of zero-based degree indexes and a Spanish note
            // explaining it. The major and minor sets share only { 0, 3, 4, 0 }.
            var progressions = key.Mode == SongKeyMode.Major
                ? new[]
                {
                    (new[] { 0, 4, 5, 3 }, "Los cuatro acordes de una parte desproporcionada del pop."),
                    (new[] { 0, 3, 4, 0 }, "La cadencia más antigua que hay: casa, fuera, tensión, casa."),
                    (new[] { 5, 3, 0, 4 }, "Los mismos cuatro acordes empezando por el menor: melancólico en vez de brillante."),
                    (new[] { 1, 4, 0 }, "El giro del jazz. Añade séptimas y es un estándar."),
                }
                : new[]
                {
                    (new[] { 0, 5, 2, 6 }, "La versión en menor de la progresión del pop."),
                    (new[] { 0, 3, 4, 0 }, "Casa, fuera, tensión, casa: la cadencia menor."),
                    (new[] { 0, 6, 5, 4 }, "Una línea descendente que aparece desde el folk hasta el metal."),
                    (new[] { 0, 2, 6 }, "Dos pasos fuera y uno firme de vuelta."),
                };
            var body = new StringBuilder();
            body.Append($"Los acordes de {name} valen mucho más en secuencia que sueltos. Estas cuatro progresiones no usan nada fuera de la tonalidad, y entre las cuatro cubren la mayor parte de lo que te vas a encontrar.\n\n");
            body.Append("| Progresión | En esta tonalidad | Por qué funciona |\n|---|---|---|\n");
            foreach (var (degrees, note) in progressions)
            {
                // Numerals are joined with en dashes and the key's triad symbols with spaced en
                // dashes in bold. In a major key, degrees { 0, 4, 5, 3 } give
                // numerals[0]–numerals[4]–numerals[5]–numerals[3] in the first column.
                body.Append($"| {string.Join("–", degrees.Select(d => numerals[d]))} | {string.Join(" – ", degrees.Select(d => "**" + triads[d].Symbol + "**"))} | {note} |\n");
            }
            body.Append("\nToca cada una cuatro veces seguidas, fundamentales con la izquierda y tríadas con la derecha, antes de cambiar nada. Luego repite la misma progresión empezando la derecha desde una inversión, para que la mano deje de saltar por el teclado: ese único cambio es lo que hace que tocar acordes suene a música y no a ejercicios.");
            return body.ToString().Trim();
        }

        private static string NeighborBody(KeySignature key, string name, KeySignature relative, KeySignature parallel)
        {
            var mode = key.Mode == SongKeyMode.Major ? "relativo menor" : "relativo mayor";
            var body = new StringBuilder();
            // Both the relative and the parallel go through KeyLink, which only writes a link when
            // the key is in MusicPageFacts.Keys and prints the plain name otherwise.
            body.Append($"**{KeyLink(relative)}** es el {mode} de {name}. La misma armadura, las mismas siete notas y otra nota de reposo: la misma geografía de teclas blancas y negras con la gravedad en otro sitio. Si sabes tocar una escala, ya sabes tocar la otra.\n\n");
            body.Append($"**{KeyLink(parallel)}** es la tonalidad *homónima*: la misma nota de partida con otra armadura. Es la que confunde a quien empieza. Las relativas comparten notas; las homónimas comparten casa. Los compositores pasan de una homónima a otra cuando quieren cambiar el carácter sin que la música se vaya a ninguna parte.\n\n");
            // The circle-of-fifths paragraph is written only when CircleNeighbors returns at least
            // one key; the neighbors are joined with " y ".
            var neighbors = MusicPageFacts.CircleNeighbors(key);
            if (neighbors.Any())
            {
                body.Append($"Al lado, en el círculo de quintas, están {string.Join(" y ", neighbors.Select(n => $"**{KeyLink(n)}**"))}. Esas tonalidades se diferencian de esta en una sola alteración, y por eso una pieza puede deslizarse a una de ellas a mitad de frase y volver sin que nada suene forzado. Míralo en el [círculo de quintas](/tools/circle-of-fifths).");
            }
            return body.ToString().Trim();
        }

        private static string KeyPracticeBody(string name, List<ChordSpelling> triads, List<string> numerals)
        {
            return $"Una semana en {name}, quince minutos al día, en este orden:\n\n"
                + $"1. **La escala, manos separadas.** Tan despacio que nunca tengas que corregir una nota. La velocidad es el premio de la precisión, no el camino.\n"
                + $"2. **La tríada de tónica, {triads[0].Symbol}, en las tres posiciones.** Fundamental, primera inversión y segunda. Di cuál estás tocando.\n"
                + $"3. **{numerals[0]} – {numerals[4]} – {numerals[0]}.** De {triads[0].Symbol} a {triads[4].Symbol} y vuelta, hasta que la mano lo encuentre sin mirar.\n"
                + $"4. **Añade {triads[3].Symbol} y {triads[5].Symbol}** y toca la progresión de cuatro acordes de arriba.\n"
                + "5. **Toca algo de verdad en la tonalidad.** Un himno, una canción, un estudio: cualquier cosa donde los acordes trabajen en vez de practicarse.\n\n"
                + "Si un paso no está cómodo, quédate en él. Nadie se ha arrepentido nunca de dedicar un día más al paso 2, y todos los que se lo saltaron han vuelto a él después.";
        }

        private GeneratedWebPage KeyHub(WebPageGeneratorContext context)
        {
            // The key hub has an intro section and then a major table and a minor table. Each row
            // links the Spanish key page and lists the signature, the scale notes and the seven
            // triads.
            var page = new GeneratedWebPage();
            page.Id = "es/tonalidades";
            page.Title = KeyHubTitle;
            page.Preview = KeyPageGenerator.Truncate("Las 24 tonalidades del piano, mayores y menores: la armadura, las notas de la escala, los siete acordes de cada una y un teclado para tocarlos.", 160);
            page.Keywords = new List<string> { "tonalidades de piano", "tonalidades mayores y menores", "acordes de cada tonalidad", "armaduras de las tonalidades", "tonalidades musicales lista" };
            page.Sections.Add(new GeneratedSection
            {
                Slug = "tonalidades",
                Heading = KeyHubTitle,
                Body = "Veinticuatro tonalidades cubren toda la música que vas a encontrar: doce mayores y doce menores. Cada página de abajo tiene la armadura, las notas, los siete acordes con sus grados, las progresiones más usadas y tres teclados para tocar los acordes principales.\n\n"
                    + "Empieza por **Do mayor**, sin alteraciones, y sigue por **Sol mayor** y **Fa mayor**, con una cada una. Añadiendo una alteración cada vez, el conjunto llega en un par de meses y no en un par de años.",
            });

            foreach (var mode in new[] { SongKeyMode.Major, SongKeyMode.Minor })
            {
                // Rows sort by number of accidentals, then by NoteName's string form with ordinal
                // comparison, which settles ties between keys with the same count in a fixed
                // order.
                var keys = MusicPageFacts.Keys.Where(k => k.Mode == mode).OrderBy(k => k.GetAccidentals().Count).ThenBy(k => k.NoteName.ToString(), StringComparer.Ordinal).ToList();
                var body = new StringBuilder();
                body.Append("| Tonalidad | Armadura | Notas | Acordes |\n|---|---|---|---|\n");
                foreach (var key in keys)
                {
                    body.Append($"| [{SpanishMusic.KeyName(key)}](/{KeyId(key)}) | {SpanishMusic.AccidentalPhrase(key)} | {SpanishMusic.NoteList(key.Scale.Notes)} | {string.Join(" ", MusicPageFacts.DiatonicTriads(key).Select(t => t.Symbol))} |\n");
                }
                page.Sections.Add(new GeneratedSection
                {
                    Slug = mode == SongKeyMode.Major ? "tonalidades-mayores" : "tonalidades-menores",
                    Heading = mode == SongKeyMode.Major ? "Tonalidades mayores" : "Tonalidades menores",
                    Body = body.ToString().Trim(),
                });
            }

            page.Relationships[""] = context.ExistingLinks(new[] { "es", "es/acordes-de-piano", "es/escalas-de-piano", "tools/circle-of-fifths", "sheet-music/music-theory" });
            return page;
        }

        // ---------- scales ----------

        private GeneratedWebPage ScaleChart(WebPageGeneratorContext context)
        {
            // The scale hub lists the keys of MusicPageFacts.Keys in two tables, mirroring the key
            // hub's order, and ends with a fixed practice section.
            var page = new GeneratedWebPage();
            page.Id = "es/escalas-de-piano";
            page.Title = ScaleHubTitle;
            page.Preview = KeyPageGenerator.Truncate("Todas las escalas de piano en una tabla: las notas, la armadura y el número de sostenidos o bemoles de las doce escalas mayores y las doce menores.", 160);
            page.Keywords = new List<string> { "escalas de piano", "escalas mayores piano", "escalas menores piano", "todas las escalas de piano", "escalas de piano para principiantes", "tabla de escalas de piano" };
            page.Sections.Add(new GeneratedSection
            {
                Slug = "escalas-de-piano",
                Heading = ScaleHubTitle,
                Body = "Veinticuatro escalas cubren todas las tonalidades: doce mayores y doce menores. Cada una aparece abajo con sus notas y su armadura, y enlaza con la página de su tonalidad, donde puedes tocar sus acordes con las notas corregidas sobre la marcha.\n\n"
                    + "Una escala no es un calentamiento. Es el alfabeto en el que está escrita una pieza: aprende la escala de la pieza y la mitad de la lectura ya está hecha, porque la mano ya sabe qué teclas negras entran en juego.\n\n"
                    + "Empieza por **Do mayor** (sin sostenidos ni bemoles), y sigue por **Sol mayor** y **Fa mayor** (una alteración cada una).",
            });

            foreach (var mode in new[] { SongKeyMode.Major, SongKeyMode.Minor })
            {
                // The filter and ordering are the same as in the key hub, so both hubs list keys
                // in the same sequence.
                var keys = MusicPageFacts.Keys.Where(k => k.Mode == mode).OrderBy(k => k.GetAccidentals().Count).ThenBy(k => k.NoteName.ToString(), StringComparer.Ordinal).ToList();
                var body = new StringBuilder();
                body.Append(mode == SongKeyMode.Major
                    ? "Las doce escalas mayores, ordenadas por el número de alteraciones. Cada una está a una alteración de sus vecinas, y ese es el orden en que conviene aprenderlas.\n\n"
                    : "Las doce escalas menores naturales. Cada una comparte armadura con una escala mayor, su *relativa*, así que aprender una es aprender las dos.\n\n");
                body.Append("| Escala | Notas | Armadura | Tonalidad |\n|---|---|---|---|\n");
                foreach (var key in keys)
                {
                    var english = "Escala de " + SpanishMusic.KeyName(key);
                    // TwinLink links the row to the Spanish scale page when it was published and
                    // otherwise to the English scale page if it exists. Failing both, the label
                    // stays plain text. The last column links the Spanish key page without a
                    // check.
                    var link = TwinLink(context, english, LocaleTwins.EsScaleId(key), ScalePageGenerator.PageId(key));
                    body.Append($"| {link} | {SpanishMusic.NoteList(key.Scale.Notes)} | {SpanishMusic.AccidentalPhrase(key)} | [{SpanishMusic.KeyName(key)}](/{KeyId(key)}) |\n");
                }
                page.Sections.Add(new GeneratedSection
                {
                    Slug = mode == SongKeyMode.Major ? "escalas-mayores" : "escalas-menores",
                    Heading = mode == SongKeyMode.Major ? "Escalas mayores" : "Escalas menores",
                    Body = body.ToString().Trim(),
                });
            }

            page.Sections.Add(new GeneratedSection
            {
                Slug = "como-practicar-las-escalas",
                Heading = "Cómo practicar las escalas",
                Body = "1. **Manos separadas y despacio.** Derecha subiendo y bajando dos veces, luego la izquierda. Tan despacio que nunca tengas que corregir una nota.\n"
                    + "2. **Vigila el pulgar.** La dificultad de toda escala es el paso del pulgar, y su problema de regularidad es el pulgar que llega tarde. Practica el cruce por separado.\n"
                    + "3. **Manos juntas, una octava.** Solo cuando cada mano esté cómoda sola.\n"
                    + "4. **Dos octavas, luego cuatro.** La velocidad es el premio de la precisión, no el camino.\n"
                    + "5. **Toca los acordes de la tonalidad** (las páginas de tonalidad de arriba) para que la escala signifique algo musical y no solo mecánico.\n\n"
                    + "Quince minutos al día valen más que una hora el domingo. Lo que importa es que la mano aprenda la figura mientras no estás pensando en ella, y eso solo pasa con repetición repartida en días.",
            });

            page.Relationships[""] = context.ExistingLinks(new[] { "es", "es/tonalidades", "es/acordes-de-piano", "sheet-music/piano-scales", "tools/metronome" });
            return page;
        }

        /// <summary>
        /// If the Spanish twin wasn't published this pass, link to the
        /// English generator's page instead of promising a URL nothing
        /// will generate.
        /// </summary>
        private static string TwinLink(WebPageGeneratorContext context, string label, string spanish, string english)
        {
            // The Spanish page is preferred over the English one. The two checks differ:
            // IsPublished for the Spanish id and PageExists for the English id.
            if (context.IsPublished(spanish)) return "[" + label + "](/" + spanish + ")";
            if (context.PageExists(english)) return "[" + label + "](/" + english + ")";
            return label;
        }

        // ---------- triads ----------

        /// <summary>
        /// Each scale degree's own Spanish DEGREE name: "tónica, supertónica,
        /// mediante, subdominante, dominante, superdominante,
        /// sensible" on a major key, "…, subtónica" (in place of
        /// "sensible") on a minor one.
        /// </summary>
        private static string[] DegreeNames(KeySignature key)
        {
            // Returns one of the shared static arrays itself rather than a copy, so callers must
            // not modify it.
            return key.Mode == SongKeyMode.Major ? MajorDegreeNames : MinorDegreeNames;
        }

        /// <summary>Spanish counting words through seven, a bare numeral past that.</summary>
        private static string CountWord(int n)
        {
            // Zero and anything above seven are not in the table, so a count of 0 prints "0" and a
            // count of 8 prints "8".
            return CountWords.TryGetValue(n, out var word) ? word : n.ToString();
        }

        private static string JoinY(IReadOnlyList<string> items)
        {
            // Joins in Spanish list style. ["A", "B", "C"] gives "A, B y C", a single item comes
            // back as it is, and an empty list gives "".
            return items.Count > 1 ? string.Join(", ", items.Take(items.Count - 1)) + " y " + items[items.Count - 1] : string.Join("", items);
        }

        /// <summary>Notas seguidas de su nota de arriba: "Re, Mi, Fa#, Sol, La, Si, Do#, Re".</summary>
        private static string Octave(IReadOnlyList<NoteProperName> notes, bool descending = false)
        {
            var names = notes.Select(SpanishMusic.Note).ToList();
            // Descending reverses the names and then puts the tonic in front. For names [Re, Mi,
            // Fa], the ascending form is "Re, Mi, Fa, Re" and the descending one is "Re, Fa, Mi,
            // Re". Both forms throw on an empty note list because they read names[0] or
            // names[Count − 1].
            if (descending) { names.Reverse(); names.Insert(0, names[names.Count - 1]); }
            else names.Add(names[0]);
            return string.Join(", ", names);
        }

        /// <summary>
        /// Upper-cases only the first character, with the invariant culture, and leaves the rest.
        /// An empty string is returned unchanged.
        /// </summary>
        private static string Cap(string s) { return s.Length == 0 ? s : char.ToUpperInvariant(s[0]) + s.Substring(1); }

        private static string PlaySlug(WebPageGeneratorContext context, string englishId, string fallback)
        {
            // Uses the play slug that ScalePageGenerator.ExistingPage reports for the English
            // page, falling back to the given slug when that is null. The Spanish page's first
            // section then shares its anchor with the English page's play section whenever one is
            // known.
            return new ScalePageGenerator.ExistingPage(context, englishId).PlaySlug ?? fallback;
        }

        private GeneratedWebPage Scale(WebPageGeneratorContext context, KeySignature key)
        {
            var name = SpanishMusic.KeyName(key);
            // name keeps the ♭ and ♯ symbols and is used for titles, headings and body text.
            // spelled has them written out as words and is used for the preview and the keywords.
            var spelled = SpanishMusic.SpellAccidentals(name);
            var slug = SpanishMusic.KeySlug(key);
            var notes = key.Scale.Notes;

            var page = new GeneratedWebPage();
            // The id comes from LocaleTwins.EsScaleId, the same helper the scale hub's TwinLink,
            // the triad practice link and this page's relationships use.
            page.Id = LocaleTwins.EsScaleId(key);
            page.Title = "Escala de " + name;
            page.SeoTitle = LetterSeoTitle("Escala de " + name, ScaleHubTitle, RootTitle);
            page.Preview = KeyPageGenerator.Truncate($"La escala de {spelled} en el piano: {SpanishMusic.NoteList(notes)}, con {SpanishMusic.AccidentalPhrase(key)}. Notas, digitación para las dos manos, armadura y acordes.", 160);
            page.Keywords = ScaleKeywords(context, key, spelled);

            var englishId = ScalePageGenerator.PageId(key);
            var keySlug = MusicPageFacts.KeySlug(key);
            // The first section has an empty heading. Its slug is the English page's play slug
            // when one is known, else "play-piano_" plus the shared key slug plus "-scale".
            page.Sections.Add(new GeneratedSection
            {
                Slug = PlaySlug(context, englishId, "play-piano_" + keySlug + "-scale"),
                Heading = "",
                Body = ScaleIntro(key, name),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "notas-de-la-escala-de-" + slug,
                Heading = "Notas de la escala de " + name,
                Body = ScaleNotesBody(key, name),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "digitacion-de-la-escala-de-" + slug,
                Heading = KeyPageGenerator.Truncate("Digitación de la escala de " + name, 55),
                Body = ScaleFingeringBody(key, name),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "la-armadura-de-" + slug,
                Heading = "La armadura de " + name,
                Body = ScaleSignatureBody(context, key, name),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "acordes-de-la-escala-de-" + slug,
                Heading = KeyPageGenerator.Truncate("Acordes de la escala de " + name, 55),
                Body = ScaleChordsBody(context, key, name),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "escuchar-" + slug,
                Heading = "Escuchar " + name,
                Body = ScaleHearingBody(key, name),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "como-practicar-la-escala-de-" + slug,
                Heading = KeyPageGenerator.Truncate("Cómo practicar la escala de " + name, 55),
                Body = ScalePracticeBody(key, name),
            });

            // The related links are the scale hub, the Spanish triad page, the Spanish key page
            // and the English scale page, passed to ExistingLinks in that order.
            var relationships = new List<string> { "es/escalas-de-piano", LocaleTwins.EsTriadId(key), KeyId(key), ScalePageGenerator.PageId(key) };
            page.Relationships[""] = context.ExistingLinks(relationships.ToArray());
            return page;
        }

        private static List<string> ScaleKeywords(WebPageGeneratorContext context, KeySignature key, string spelled)
        {
            // Although named ascii, this is the spelled-out name lowercased, so the candidates
            // carry words instead of ♭ or ♯. Accented vowels in the name are kept.
            var ascii = spelled.ToLowerInvariant();
            var candidates = new List<string>
            {
                "escala de " + ascii,
                "escala de " + ascii + " piano",
                "notas de la escala de " + ascii,
                "digitacion escala de " + ascii,
                "escala de " + ascii + " mano izquierda",
            };
            return Claim(context, LocaleTwins.EsScaleId(key), candidates, "escala de " + ascii + " en el piano");
        }

        private static string ScaleIntro(KeySignature key, string name)
        {
            var notes = key.Scale.Notes;
            // black counts the scale notes MusicPageFacts flags as black keys. Zero, one, and more
            // than one choose three phrasings.
            var black = notes.Count(MusicPageFacts.IsBlackKey);
            // The last branch counts white keys as 7 minus black, which assumes a seven-note
            // scale. With two black keys it reads "cinco teclas blancas y dos negras".
            var makeup = black == 0
                ? "las siete notas son teclas blancas, y por eso es la primera escala que aprende casi todo el mundo"
                : black == 1 ? "seis teclas blancas y una negra, " + SpanishMusic.Note(notes.First(MusicPageFacts.IsBlackKey))
                : CountWord(7 - black) + " teclas blancas y " + CountWord(black) + " negras";
            // Minor keys name their relative major and their starting note; major keys get a fixed
            // sentence.
            var mood = key.Mode == SongKeyMode.Major
                ? "Suena luminosa y estable, y termina donde empezó"
                : "Es la escala menor natural: las mismas notas que " + SpanishMusic.KeyName(MusicPageFacts.Relative(key)) + ", pero empezando en " + SpanishMusic.Note(notes[0]) + ", y por eso suena más oscura";
            return $"La escala de **{name}** es **{Octave(notes)}**: {SpanishMusic.AccidentalPhrase(key)}, {makeup}. {mood}.\n\n"
                + "Aquí tienes todo lo que hace falta para tocarla. Las notas con el nombre de cada grado, la digitación de cada mano con los pasos del pulgar marcados, la armadura y las tonalidades vecinas, los acordes que salen de la escala y un orden de práctica. Tócala en Chordzy y cada nota se corrige mientras tocas.";
        }

        private static string ScaleNotesBody(KeySignature key, string name)
        {
            var notes = key.Scale.Notes;
            var degrees = DegreeNames(key);
            var body = new StringBuilder();
            body.Append($"La escala de {name}, una octava arriba y abajo:\n\n");
            body.Append($"> Sube: **{Octave(notes)}**\n");
            body.Append($"> Baja: **{Octave(notes, descending: true)}**\n\n");
            body.Append("Cada nota tiene un número de grado y un nombre. Vale la pena saberlos: los usa cualquier profesor y cualquier libro de teoría, y son las mismas siete palabras en todas las tonalidades.\n\n");
            body.Append("| Grado | Nota | Nombre | Tecla |\n|---|---|---|---|\n");
            for (var i = 0; i < notes.Count; i++)
                body.Append($"| {i + 1} | {SpanishMusic.Note(notes[i])} | {degrees[i]} | {(MusicPageFacts.IsBlackKey(notes[i]) ? "negra" : "blanca")} |\n");
            // Steps from MusicPageFacts are "whole", "half" or text containing "semitones". The
            // first two become "tono" and "semitono", and any other value only has that word
            // replaced, so "3 semitones" becomes "3 semitonos".
            var steps = MusicPageFacts.Steps(key).Select(s => s == "whole" ? "tono" : s == "half" ? "semitono" : s.Replace("semitones", "semitonos"));
            var mode = SpanishMusic.Mode(key.Mode);
            body.Append($"\nLos pasos son {string.Join(", ", steps)}. Ese patrón es lo que la hace {mode}: empieza en cualquier otra nota con los mismos pasos y tendrás la escala {mode} de esa nota.");
            // Adds one paragraph for each scale note that MusicPageFacts flags as a white-key
            // accidental. WhiteKeyNames is indexed by the note's integer note name to give the
            // plain name of the same key, and the letter comes from the part of the note's slug
            // before its first hyphen.
            foreach (var note in notes.Where(MusicPageFacts.IsWhiteKeyAccidental))
            {
                var englishName = WhiteKeyNames[(int)NoteProperNames.ToNoteName(note)];
                var letter = SpanishMusic.NoteSlug(note).Split('-')[0];
                // IndexOf returns the note's zero-based position in the scale, so adding 1 prints
                // its degree number.
                body.Append($"\n\n{SpanishMusic.Note(note)} es la tecla blanca que conoces como {englishName}. Se llama {SpanishMusic.Note(note)} porque el grado {notes.IndexOf(note) + 1} de una escala que empieza en {SpanishMusic.Note(notes[0])} tiene que ser algún tipo de {Cap(letter)}: una escala usa cada nombre una sola vez y en orden, y el nombre dice qué papel tiene la nota aunque la tecla sea la misma.");
            }
            return body.ToString().Trim();
        }

        private static string Fingered(List<int> fingers, IReadOnlyList<NoteProperName> notes)
        {
            // The index i % notes.Count lets the finger list be longer than the scale. With eight
            // fingers and seven notes, the eighth finger is labelled with notes[0], the tonic an
            // octave up.
            return string.Join(", ", fingers.Select((f, i) => $"{f} ({SpanishMusic.Note(notes[i % notes.Count])})"));
        }

        private static string ScaleFingeringBody(KeySignature key, string name)
        {
            var notes = key.Scale.Notes;
            // Both hands come from the same helper, with the boolean choosing the hand. Both lists
            // are read in step with the scale notes here and in the thumb and crossing helpers
            // below.
            var right = MusicPageFacts.OneOctaveFingers(key, true);
            var left = MusicPageFacts.OneOctaveFingers(key, false);
            var body = new StringBuilder();
            body.Append($"La digitación habitual de la escala de {name}, una octava, subiendo. El número del dedo va antes de la nota, y el 1 es el pulgar.\n\n");
            body.Append($"> Mano derecha: **{Fingered(right, notes)}**\n");
            body.Append($"> Mano izquierda: **{Fingered(left, notes)}**\n\n");
            // Two-octave fingerings are joined with hyphens and printed without note names.
            body.Append($"Al bajar, cada mano usa los mismos dedos al revés. En dos octavas: mano derecha {string.Join("-", MusicPageFacts.TwoOctaveFingers(key, true))}, mano izquierda {string.Join("-", MusicPageFacts.TwoOctaveFingers(key, false))}.\n\n");

            // Only scales with at least one black key get this paragraph. The thumb notes for both
            // hands come from ThumbNotes with SpanishMusic.Note as the formatter.
            if (notes.Any(MusicPageFacts.IsBlackKey))
            {
                var blackSteps = ScalePageGenerator.BlackKeyFingers(right, notes);
                var one = notes.Count(MusicPageFacts.IsBlackKey) == 1;
                // The wording switches between singular and plural twice. "La tecla negra" depends
                // on the number of black keys, and "el dedo" depends on how many fingers
                // BlackKeyFingers returns.
                body.Append($"El pulgar se queda en teclas blancas: {JoinY(ScalePageGenerator.ThumbNotes(right, notes, SpanishMusic.Note))} en la mano derecha y {JoinY(ScalePageGenerator.ThumbNotes(left, notes, SpanishMusic.Note))} en la izquierda. {(one ? "La tecla negra cae" : "Las teclas negras caen")} bajo {(blackSteps.Count == 1 ? "el dedo" : "los dedos")} {JoinY(blackSteps.Select(f => f.ToString()).ToList())} de la mano derecha, justo donde un dedo largo está cómodo. ");
            }
            else body.Append("No hay teclas negras que esquivar, así que lo único que hay que cuidar es el paso del pulgar. ");

            // Crossing points come back as pairs of note and finger. The right-hand phrase uses
            // only the notes, and the left-hand phrase uses both.
            var rightCross = ScalePageGenerator.CrossingPoints(right, notes, true);
            var leftCross = ScalePageGenerator.CrossingPoints(left, notes, false);
            var crossing = new List<string>();
            if (rightCross.Any()) crossing.Add("En la mano derecha el pulgar pasa por debajo después de " + JoinY(rightCross.Select(c => SpanishMusic.Note(c.Item1)).ToList()));
            if (leftCross.Any()) crossing.Add("en la izquierda " + JoinY(leftCross.Select(c => $"el dedo {c.Item2} pasa por encima después de {SpanishMusic.Note(c.Item1)}").ToList()));
            // The two phrases are joined with ", y " and the first letter is capitalized. When
            // neither hand crosses, nothing is written and the paragraph goes straight to the
            // closing sentence.
            if (crossing.Any()) body.Append(Cap(string.Join(", y ", crossing)) + ". ");
            body.Append("Toca esos momentos más despacio, hasta que la nota de después del paso no suene más fuerte que la de antes. El resto de la escala es una mano que se desplaza de lado.");
            return body.ToString().Trim();
        }

        private static string ScaleSignatureBody(WebPageGeneratorContext context, KeySignature key, string name)
        {
            var accidentals = key.GetAccidentals();
            var body = new StringBuilder();
            // With no accidentals, one fixed paragraph replaces the sentence about which letters
            // are altered.
            if (!accidentals.Any()) body.Append(name + " tiene la armadura vacía: ni sostenidos ni bemoles. Cualquier alteración que encuentres en una pieza en " + name + " viene de visita desde otra tonalidad.\n\n");
            else
            {
                var sharps = NoteProperNames.ToAccidentalValue(accidentals.First()) > 0;
                // Each accidental becomes its capitalized letter name by taking its slug up to the
                // first hyphen. The sentence lists bare letters followed by the word sostenido or
                // bemol, chosen from the first accidental as in SignatureBody.
                var names = accidentals.Select(a => Cap(SpanishMusic.NoteSlug(a).Split('-')[0])).ToList();
                body.Append($"{name} se escribe con {SpanishMusic.AccidentalPhrase(key)}, en ese orden, al principio de cada pentagrama. A partir de ahí, cada {JoinY(names)} de la partitura es {(sharps ? "sostenido" : "bemol")}, en cualquier octava, hasta que un becuadro diga lo contrario.\n\n");
            }
            var relative = MusicPageFacts.Relative(key);
            var mode = key.Mode == SongKeyMode.Major ? "relativo menor" : "relativo mayor";
            body.Append("Las tonalidades más cercanas:\n\n| Tonalidad | Armadura | Relación |\n|---|---|---|\n");
            body.Append($"| {KeyLink(relative)} | {SpanishMusic.AccidentalPhrase(relative)} | {mode}: las mismas notas, otro centro |\n");
            // The parallel key comes from ScalePageGenerator.Parallel, which is given the context
            // and may return null, in which case its row is left out. The relative row is always
            // written.
            var parallel = ScalePageGenerator.Parallel(context, key);
            if (parallel != null)
                body.Append($"| {KeyLink(parallel)} | {SpanishMusic.AccidentalPhrase(parallel)} | homónima {SpanishMusic.Mode(parallel.Mode)}: el mismo centro, otras notas |\n");
            // Each circle-of-fifths neighbor adds one row, in the order CircleNeighbors returns
            // them.
            foreach (var neighbor in MusicPageFacts.CircleNeighbors(key))
                body.Append($"| {KeyLink(neighbor)} | {SpanishMusic.AccidentalPhrase(neighbor)} | vecina en el círculo de quintas |\n");
            // EnharmonicTwin may return null. When a twin exists, it adds a table row and a
            // closing sentence.
            var twin = MusicPageFacts.EnharmonicTwin(key);
            if (twin != null) body.Append($"| {KeyLink(twin)} | {SpanishMusic.AccidentalPhrase(twin)} | las mismas teclas con otro nombre |\n");
            body.Append($"\nOjo con {SpanishMusic.KeyName(relative)}. Tiene la misma armadura que {name}, así que la armadura no te dice en cuál de las dos estás; la primera nota del bajo y el último acorde casi siempre sí.");
            // The wording depends on IsCanonical. For the canonical spelling, the twin is
            // described as another way of writing it. Otherwise the text steers the reader toward
            // the twin's spelling for the fingers.
            if (twin != null) body.Append(MusicPageFacts.IsCanonical(key)
                ? $" {SpanishMusic.KeyName(twin)} no es otra escala, solo otra forma de escribir esta, y la que verás impresa es {name}."
                : $" Casi nada se publica en {name}. Existe sobre el papel, y quien quiere estas teclas escribe {SpanishMusic.KeyName(twin)}, con menos alteraciones que leer. Aparece dentro de piezas en otras tonalidades, una página o dos, cuando la armonía llega a un sitio que se escribe mejor así. Apréndela como {SpanishMusic.KeyName(twin)} en los dedos y {name} en el papel: la digitación es la misma.");
            return body.ToString().Trim();
        }

        private static string ScaleChordsBody(WebPageGeneratorContext context, KeySignature key, string name)
        {
            var triads = MusicPageFacts.DiatonicTriads(key);
            var formula = key.Scale.ChordFormula;
            var body = new StringBuilder();
            body.Append($"Toma una nota sí y otra no de la escala de {name} y salen sus acordes. Estos cuatro sostienen la mayoría de las canciones escritas en la tonalidad.\n\n");
            body.Append("| Grado | Acorde | Notas |\n|---|---|---|\n");
            // Degrees 0, 3, 4 and 5 give the four chords the intro sentence promises. ChordLink
            // links each one only if ChordPageGenerator builds that chord.
            foreach (var degree in new[] { 0, 3, 4, 5 })
                body.Append($"| {formula[degree]} | {SpanishMusic.ChordName(triads[degree])} ({ChordLink(triads[degree])}) | {SpanishMusic.NoteListAnd(triads[degree].Notes)} |\n");
            body.Append($"\nToca {triads[0].Symbol}, luego {triads[3].Symbol}, luego {triads[4].Symbol} y otra vez {triads[0].Symbol}, un acorde por compás con la mano izquierda en la fundamental. Es la escala convertida en música, y lo primero que conviene hacer cuando las notas ya salen seguras.");
            var more = new List<string>();
            // Extra links are only offered for Spanish pages the context reports as published.
            // They are joined with ", y ", and with neither published the "Hay más" sentence is
            // left out.
            if (context.IsPublished(LocaleTwins.EsTriadId(key))) more.Add("las siete tríadas en [tríadas de " + name + "](/" + LocaleTwins.EsTriadId(key) + ")");
            if (context.IsPublished(KeyId(key))) more.Add("las séptimas y las progresiones en [la tonalidad de " + name + "](/" + KeyId(key) + ")");
            if (more.Any()) body.Append(" Hay más: " + string.Join(", y ", more) + ".");
            return body.ToString().Trim();
        }

        private static string ScaleHearingBody(KeySignature key, string name)
        {
            var notes = key.Scale.Notes;
            var tonic = SpanishMusic.Note(notes[0]);
            // notes[6] is the seventh degree. The why text states its distance to the tonic from
            // the mode alone rather than measuring it.
            var leading = SpanishMusic.Note(notes[6]);
            // Degrees 1, 3, 5 and 8 are spelled from indexes 0, 2 and 4, with the tonic repeated
            // at the end.
            var triad = tonic + ", " + SpanishMusic.Note(notes[2]) + ", " + SpanishMusic.Note(notes[4]) + ", " + tonic;
            var why = key.Mode == SongKeyMode.Major
                ? leading + " está medio tono por debajo de " + tonic + " y se apoya en él. Toca " + leading + " y mantenlo: el oído termina la frase antes que la mano. Ese apoyo es lo que se siente en una tonalidad mayor."
                : leading + " está un tono entero por debajo de " + tonic + ", no medio, así que tira de él con más suavidad que la sensible de una tonalidad mayor. Ese tirón suave es casi todo lo que da su color a la menor natural. Súbelo medio tono y tendrás la menor armónica, que es como los compositores recuperan el tirón.";
            return "Una escala que sabes oír vale más que una que solo sabes tocar. Tres ejercicios al piano, dos minutos cada uno.\n\n"
                + $"Canta los grados 1, 3, 5 y 8 de {name}: {triad}. Luego tócalos y comprueba cuánto te acercaste. Casi todo el mundo canta la tercera baja la primera semana.\n\n"
                + $"Toca el 7 y luego el 1, despacio. {why}\n\n"
                + $"Toca cuatro o cinco notas de la escala, cántalas y vuelve a tocarlas. Cuando te salga con los ojos cerrados, {name} estará en tu cabeza y no solo en tus manos.";
        }

        private static string ScalePracticeBody(KeySignature key, string name)
        {
            var notes = key.Scale.Notes;
            var right = MusicPageFacts.OneOctaveFingers(key, true);
            var left = MusicPageFacts.OneOctaveFingers(key, false);
            var cross = ScalePageGenerator.CrossingPoints(right, notes, true);
            var tonic = SpanishMusic.Note(notes[0]);
            // Only the first right-hand crossing is named in step 1; with none, the generic phrase
            // is used.
            var crossNote = cross.Any() ? "el paso del pulgar después de " + SpanishMusic.Note(cross[0].Item1) : "el paso del pulgar";
            var bothThumbs = new List<string>();
            // A note is added wherever both hands use finger 1 at the same index. The last
            // fingering entry is skipped, and the left list must be at least as long as the right
            // list minus one. i % notes.Count maps an index past the scale back onto its note.
            for (var i = 0; i < right.Count - 1; i++) if (right[i] == 1 && left[i] == 1) bothThumbs.Add(SpanishMusic.Note(notes[i % notes.Count]));
            var both = bothThumbs.Any()
                ? "Los dos pulgares caen a la vez en " + JoinY(bothThumbs) + ", y en ningún otro sitio. Busca " + (bothThumbs.Count == 1 ? "esa nota" : "esas notas") + " y el resto de la octava se coloca alrededor."
                : "En " + name + " los pulgares nunca caen a la vez en la misma nota, así que cuenta en voz alta, de uno a ocho, hasta que las manos se pongan de acuerdo.";
            // Step 2 prints the left hand's first and last fingers, so the left fingering must not
            // be empty.
            return "Diez minutos al día durante una semana, en este orden.\n\n"
                + $"1. Mano derecha, de {tonic} a {tonic}, una octava. Para en {crossNote} y repítelo hasta que la nota de después no suene más fuerte que la de antes.\n"
                + $"2. Mano izquierda, la misma octava. Empieza con el dedo {left[0]} y termina con el {left[left.Count - 1]}.\n"
                + $"3. Manos juntas. {both}\n"
                + "4. La misma octava con ritmo largo-corto y luego corto-largo. Los dedos desiguales se notan en el segundo y se corrigen solos en el primero.\n"
                + "5. Dos octavas, cuando una sola ya salga pareja. Más fuerte al subir, más suave al bajar.\n\n"
                + $"Después toca la escala de {name} en Chordzy, en el navegador o en la aplicación, y verás cada dedo equivocado en el momento y no una semana después.";
        }

        private GeneratedWebPage Triads(WebPageGeneratorContext context, KeySignature key)
        {
            // The triad page mirrors the scale page: the same name, spelled and slug split, an id
            // from LocaleTwins, and a first section whose slug may come from the English page.
            var name = SpanishMusic.KeyName(key);
            var spelled = SpanishMusic.SpellAccidentals(name);
            var slug = SpanishMusic.KeySlug(key);
            var triads = MusicPageFacts.DiatonicTriads(key);
            var formula = key.Scale.ChordFormula;
            // The seven triad symbols joined Spanish-style are reused in the preview and the
            // intro.
            var chordList = JoinY(triads.Select(t => t.Symbol).ToList());

            var page = new GeneratedWebPage();
            page.Id = LocaleTwins.EsTriadId(key);
            page.Title = "Tríadas de " + name;
            page.SeoTitle = LetterSeoTitle("Tríadas de " + name, TriadHubTitle, RootTitle);
            page.Preview = KeyPageGenerator.Truncate($"Las siete tríadas de {spelled} en el piano son {chordList}. Cada una en un teclado que puedes tocar, y las progresiones que forman.", 160);
            page.Keywords = TriadKeywords(context, key, spelled);

            var englishId = TriadPageGenerator.PageId(key);
            var keySlug = MusicPageFacts.KeySlug(key);
            // As on the scale page, the first section has no heading. It takes the English triad
            // page's play slug when known, else "play-piano_" plus the key slug plus
            // "-triad-chords".
            page.Sections.Add(new GeneratedSection
            {
                Slug = PlaySlug(context, englishId, "play-piano_" + keySlug + "-triad-chords"),
                Heading = "",
                Body = TriadIntro(triads, name, chordList),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "que-es-una-triada-en-" + slug,
                Heading = KeyPageGenerator.Truncate("Qué es una tríada en " + name, 55),
                Body = TriadWhatIsBody(key, name, triads, formula),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "lista-de-triadas-de-" + slug,
                Heading = KeyPageGenerator.Truncate("Lista de tríadas de " + name, 55),
                Body = TriadListBody(name, triads, formula),
            });

            // One section per triad. Its slug combines the lowercased numeral, with "°" turned
            // into "-dim", and the chord slug, so the slug changes with each degree. Its diagram
            // passes null as the last argument.
            for (var i = 0; i < triads.Count; i++)
            {
                var chord = triads[i];
                var chordName = SpanishMusic.ChordName(chord);
                page.Sections.Add(new GeneratedSection
                {
                    Slug = formula[i].ToLowerInvariant().Replace("°", "-dim") + "-" + SpanishMusic.ChordSlug(chord),
                    Heading = KeyPageGenerator.Truncate($"{formula[i]}: {chordName}", 55),
                    Body = TriadChordBody(key, name, triads, formula, i),
                    Diagram = MusicPageFacts.Diagram(chord, key, $"Tríada de {chordName}, {formula[i]} de {name}", null),
                });
            }

            page.Sections.Add(new GeneratedSection
            {
                Slug = "progresiones-con-las-triadas-de-" + slug,
                Heading = KeyPageGenerator.Truncate("Progresiones con las tríadas de " + name, 55),
                Body = TriadProgressionsBody(key, name, triads, formula),
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "como-practicar-las-triadas-de-" + slug,
                Heading = KeyPageGenerator.Truncate("Cómo practicar las tríadas de " + name, 55),
                Body = TriadPracticeBody(context, key, name, triads),
            });

            // The related links are the triad hub, the Spanish scale page, the Spanish key page
            // and the English triad page, passed to ExistingLinks in that order.
            var relationships = new List<string> { "es/acordes-de-triada", LocaleTwins.EsScaleId(key), KeyId(key), TriadPageGenerator.PageId(key) };
            page.Relationships[""] = context.ExistingLinks(relationships.ToArray());
            return page;
        }

        private static List<string> TriadKeywords(WebPageGeneratorContext context, KeySignature key, string spelled)
        {
            var ascii = spelled.ToLowerInvariant();
            var candidates = new List<string>
            {
                "triadas de " + ascii,
                "acordes de triada de " + ascii,
                "triadas en " + ascii,
                "triadas de " + ascii + " piano",
                "grados de " + ascii,
            };
            // The fallback adds "en el piano" to the same spelled-out form and is only used if
            // every candidate belongs to another page.
            return Claim(context, LocaleTwins.EsTriadId(key), candidates, "triadas de " + ascii + " en el piano");
        }

        /// <summary>
        /// A diminished triad is a minor third plus a diminished fifth in the MusicInterval flags.
        /// TriadWhatIsBody uses this to find the one diminished chord it names.
        /// </summary>
        private static bool IsDiminished(ChordSpelling chord) { return chord.Interval == (MusicInterval.ThirdMinor | MusicInterval.FifthDim); }

        private static string TriadIntro(List<ChordSpelling> triads, string name, string chordList)
        {
            // Major and minor triads are counted from their exact flag sets and printed through
            // CountWord. "uno disminuido" is fixed text and is not counted.
            var majors = triads.Count(t => t.Interval == (MusicInterval.ThirdMajor | MusicInterval.Fifth));
            var minors = triads.Count(t => t.Interval == (MusicInterval.ThirdMinor | MusicInterval.Fifth));
            return $"Las tríadas de **{name}** son **{chordList}**: {CountWord(majors)} acordes mayores, {CountWord(minors)} menores y uno disminuido, uno sobre cada nota de la escala de {name}. Juntos son todos los acordes que una canción en {name} puede usar sin pedir prestado.\n\n"
                + "Cada acorde tiene su sección más abajo, con un teclado que corrige lo que pulsas, para que las formas se aprendan aquí y no a ojo. Toca la serie entera en Chordzy y cada acorde se comprueba al pulsarlo.";
        }

        private static string TriadWhatIsBody(KeySignature key, string name, List<ChordSpelling> triads, List<string> numerals)
        {
            var notes = key.Scale.Notes;
            // N is a local shorthand for the Spanish name of scale note i.
            string N(int i) { return SpanishMusic.Note(notes[i]); }
            // triads.First(IsDiminished) throws when no triad is diminished, so this builder needs
            // a key whose diatonic triads include one. The walked example uses scale notes 0 to 4
            // and the first two triads.
            return $"Una tríada son tres notas de la escala, una sí y otra no. Empieza en {N(0)}, salta {N(1)}, toma {N(2)}, salta {N(3)}, toma {N(4)}: {SpanishMusic.NoteListAnd(triads[0].Notes)}, el acorde {numerals[0]}. Empieza en {N(1)} y la misma regla da {SpanishMusic.NoteListAnd(triads[1].Notes)}, el acorde {numerals[1]}.\n\n"
                + $"La regla no cambia nunca, y la calidad de cada acorde sale de la escala. Donde el primer salto mide dos tonos el acorde es mayor; donde mide tono y medio, menor; y en el único sitio donde los dos saltos son cortos, sobre {SpanishMusic.Note(triads.First(IsDiminished).Root)}, es disminuido. Nadie eligió esas calidades: son lo que contiene la escala de {name}.";
        }

        private static string TriadListBody(string name, List<ChordSpelling> triads, List<string> numerals)
        {
            var body = new StringBuilder();
            body.Append($"Todas las tríadas de {name}, por número romano. Las mayúsculas son mayores, las minúsculas menores y el circulito marca el disminuido.\n\n");
            body.Append("| Grado | Acorde | Notas | Calidad |\n|---|---|---|---|\n");
            for (var i = 0; i < triads.Count; i++)
                body.Append($"| {numerals[i]} | {ChordLink(triads[i])} | {SpanishMusic.NoteList(triads[i].Notes)} | {SpanishMusic.QualityName(triads[i].Interval)} |\n");
            // Black keys are collected across all seven triads, turned into Spanish names and
            // deduplicated by name, so a note shared by several chords is listed once.
            var black = triads.SelectMany(t => t.Notes).Where(MusicPageFacts.IsBlackKey).Select(SpanishMusic.Note).Distinct().ToList();
            body.Append(black.Count == 0
                ? "\nTodas las notas de todos estos acordes son teclas blancas. Aprende aquí las formas y podrás llevarlas a cualquier tonalidad: solo cambian las teclas negras."
                : "\nLas teclas negras de esta serie son " + JoinY(black) + ". Un acorde que tiene alguna queda un poco más adentro del teclado, así que deja que la mano avance hacia él en vez de estirar el dedo.");
            return body.ToString().Trim();
        }

        private static string TriadChordBody(KeySignature key, string name, List<ChordSpelling> triads, List<string> numerals, int degree)
        {
            var chord = triads[degree];
            var tonic = triads[0];
            var major = key.Mode == SongKeyMode.Major;
            var notes = SpanishMusic.NoteListAnd(chord.Notes);
            var black = chord.Notes.Where(MusicPageFacts.IsBlackKey).Select(SpanishMusic.Note).ToList();
            // blackText handles three cases: no black keys, all three black, and a mixed count. In
            // the mixed case JoinY names the black ones, so a single black key reads "X es negra,
            // y el resto, blancas."
            var blackText = black.Count == 0 ? "Las tres son teclas blancas." : black.Count == 3 ? "Las tres son teclas negras." : JoinY(black) + " " + (black.Count == 1 ? "es negra" : "son negras") + ", y el resto, blancas.";
            // shared lists the chord notes that the tonic triad also contains, using the notes'
            // own equality rather than the integer note names SameNotes compares. For the tonic
            // itself it is all three notes.
            var shared = JoinY(chord.Notes.Where(n => tonic.Notes.Contains(n)).Select(SpanishMusic.Note).ToList());
            var tonicName = SpanishMusic.Note(key.Scale.Notes[0]);
            string role;
            // Degrees 1, 2, 4, 5 and 6 have separate major and minor texts, while 0 and 3 have one
            // text each. For a seven-triad key the default arm is degree 6.
            switch (degree)
            {
                case 0: role = "Esta es la casa. Las frases en " + name + " empiezan aquí más que en ningún otro sitio y terminan aquí casi siempre. Mano derecha con los dedos 1, 3 y 5 sobre " + notes + "; mano izquierda con 5, 3 y 1 sobre las mismas notas, una octava más abajo."; break;
                case 1: role = major
                    ? "El acorde de antes de la dominante. " + chord.Symbol + " a " + triads[4].Symbol + " a " + tonic.Symbol + " es el giro más viejo del jazz y buena parte del pop, y funciona porque " + chord.Symbol + " no comparte ninguna nota con " + tonic.Symbol + ": suena a salir de casa."
                    : "Disminuido, así que nunca descansa. En una tonalidad menor se usa camino de " + triads[4].Symbol + ", y sus dos notas de arriba, " + SpanishMusic.Note(chord.Notes[1]) + " y " + SpanishMusic.Note(chord.Notes[2]) + ", ya están en " + triads[3].Symbol + ", por eso los dos acordes se cambian con tanta facilidad.";
                    break;
                case 2: role = major
                    ? "El tranquilo. Comparte " + shared + " con " + tonic.Symbol + " y dos notas con " + triads[4].Symbol + ", así que puede sustituir a cualquiera de los dos sin cambiar mucho la armonía. Las canciones lo usan para que una línea repetida parezca haberse movido."
                    : "El relativo mayor, " + SpanishMusic.ChordName(chord) + ", vive dentro de la tonalidad menor como su acorde " + numerals[2] + ". Una canción en menor que de pronto suena más luminosa durante dos compases casi siempre ha pasado por aquí.";
                    break;
                case 3: role = "La subdominante se aleja de " + tonic.Symbol + " sin ninguna prisa. Comparte " + shared + " con la tónica, así que la mano apenas se mueve, y el vaivén " + tonic.Symbol + "–" + chord.Symbol + "–" + tonic.Symbol + " es el sonido del amén de un himno."; break;
                case 4: role = major
                    ? "La dominante. Contiene " + SpanishMusic.Note(key.Scale.Notes[6]) + ", la sensible, que está medio tono por debajo de " + tonicName + " y tira de él con fuerza. Toca " + chord.Symbol + " y para: el oído tocará " + tonic.Symbol + " por ti."
                    : "En la menor natural el acorde " + numerals[4] + " es menor, y su tirón hacia " + tonic.Symbol + " es suave. Cuando los compositores quieren el tirón, suben " + SpanishMusic.Note(chord.Notes[1]) + " medio tono y lo convierten en " + SpanishMusic.Note(chord.Root) + " mayor, la V de la menor armónica. Las dos versiones valen la pena; esta página enseña la que da la escala.";
                    break;
                case 5: role = major
                    ? "La casa del relativo menor, " + SpanishMusic.ChordName(chord) + ", dentro de " + name + ". Comparte " + shared + " con " + tonic.Symbol + ", así que la misma melodía sobre " + chord.Symbol + " en lugar de " + tonic.Symbol + " suena más triste sin que cambie ni una nota."
                    : "Un acorde mayor en una tonalidad menor, medio tono por encima de la dominante. " + chord.Symbol + " después de " + triads[4].Symbol + " es la cadencia rota: el oído espera " + tonic.Symbol + " y recibe esto.";
                    break;
                default: role = major
                    ? "Disminuido, y por tanto nunca en reposo. " + chord.Symbol + " es " + triads[4].Symbol + " sin la fundamental, y por eso resuelve a " + tonic.Symbol + " de la misma manera. Lo encontrarás más de paso que como un acorde en el que una canción se queda."
                    : "Un acorde mayor un tono por debajo de casa. " + chord.Symbol + " a " + tonic.Symbol + " es la cadencia del folk y de casi todo el rock en menor, más suave que una sensible y más antigua.";
                    break;
            }
            // DegreeNames(key)[degree] supplies the lowercase degree name after "sobre la", tying
            // the chord to its scale position next to numerals[degree].
            return chord.Symbol + " es " + notes + ": el acorde " + numerals[degree] + " de " + name + ", construido sobre la " + DegreeNames(key)[degree] + ". " + blackText + "\n\n" + role + "\n\n"
                + "Pulsa las tres notas a la vez en el teclado de arriba, en cualquier octava.";
        }

        private static string TriadProgressionsBody(KeySignature key, string name, List<ChordSpelling> triads, List<string> numerals)
        {
            // Same degree sets as the key page's progressions but with shorter notes. The rows
            // join symbols with plain spaces instead of bold en-dash pairs.
            var progressions = key.Mode == SongKeyMode.Major
                ? new[]
                {
                    (new[] { 0, 4, 5, 3 }, "debajo de más canciones pop de las que nadie ha contado"),
                    (new[] { 0, 3, 4, 0 }, "salir, tensar y volver"),
                    (new[] { 5, 3, 0, 4 }, "la misma vuelta empezando por el acorde menor"),
                    (new[] { 1, 4, 0 }, "el cierre de casi todos los estándares de jazz"),
                }
                : new[]
                {
                    (new[] { 0, 5, 2, 6 }, "el pop cuando se pone serio"),
                    (new[] { 0, 3, 4, 0 }, "salir, tensar y volver, en menor"),
                    (new[] { 0, 6, 5, 4 }, "un bajo que baja paso a paso"),
                    (new[] { 0, 2, 6 }, "una escapada corta a la luz y vuelta"),
                };
            var body = new StringBuilder();
            body.Append($"Un acorde suelto no dice mucho; en secuencia, cuenta algo. Estas cuatro usan solo tríadas de {name}.\n\n");
            body.Append("| Progresión | En esta tonalidad | Qué es |\n|---|---|---|\n");
            foreach (var (degrees, note) in progressions)
                body.Append($"| {string.Join("–", degrees.Select(d => numerals[d]))} | {string.Join(" ", degrees.Select(d => triads[d].Symbol))} | {note} |\n");
            body.Append("\nToca cada vuelta cuatro veces con la izquierda en las fundamentales y la derecha en las tríadas. Después deja la derecha quieta y busca la inversión más cercana de cada acorde, para que la mano no salte. Ese cambio separa practicar acordes de tocar.");
            return body.ToString().Trim();
        }

        private static string TriadPracticeBody(WebPageGeneratorContext context, KeySignature key, string name, List<ChordSpelling> triads)
        {
            // The scale link is appended only when the Spanish scale page is reported published.
            // Otherwise the text ends after the sentence about playing the triads.
            var scaleLink = context.IsPublished(LocaleTwins.EsScaleId(key))
                ? " Las notas de las que salen estos acordes están en la página de la [escala de " + name + "](/" + LocaleTwins.EsScaleId(key) + ")."
                : "";
            // The steps read triads at indexes 0, 3, 4, 5, 1, 2 and 6, so all seven triads must
            // exist.
            return "Quince minutos, en este orden.\n\n"
                + $"1. {triads[0].Symbol}, {triads[3].Symbol} y {triads[4].Symbol} con la mano derecha, como acordes placados. Di el número romano en voz alta mientras tocas cada uno.\n"
                + "2. Los mismos tres con la izquierda, más despacio de lo que parece necesario.\n"
                + $"3. Añade {triads[5].Symbol} y {triads[1].Symbol}. Ya tienes cinco de los siete, y los dos que faltan, {triads[2].Symbol} y {triads[6].Symbol}, son los que menos usan las canciones.\n"
                + "4. Los siete subiendo por la escala y bajando, " + string.Join(" ", triads.Select(t => t.Symbol)) + ", un acorde por pulso.\n"
                + "5. Abre cada acorde en arpegio, de abajo arriba, y el ejercicio se convierte en un acompañamiento.\n\n"
                + $"Luego toca las tríadas de {name} en Chordzy y cada acorde se comprueba al pulsarlo."
                + scaleLink;
        }

        private GeneratedWebPage TriadHub(WebPageGeneratorContext context)
        {
            // The triad hub lists one table per mode with every triad page that TwinLink can point
            // to, plus each key's triad symbols.
            var page = new GeneratedWebPage();
            page.Id = "es/acordes-de-triada";
            page.Title = TriadHubTitle;
            page.Preview = KeyPageGenerator.Truncate("Las tríadas de cada tonalidad del piano: los siete acordes de tres notas que salen de cada escala mayor y menor, con su grado y un teclado para tocarlos.", 160);
            page.Keywords = new List<string> { "acordes de triada", "triadas de piano", "triadas mayores y menores", "triadas de cada tonalidad", "acordes de tres notas piano" };
            page.Sections.Add(new GeneratedSection
            {
                Slug = "acordes-de-triada",
                Heading = TriadHubTitle,
                Body = "Una tríada es el acorde más pequeño que suena completo: tres notas de la escala, una sí y otra no. Cada escala da siete, una por nota, y esas siete son todos los acordes que una canción en esa tonalidad puede usar sin pedir prestado.\n\n"
                    + "Cada página de abajo tiene las siete tríadas de una tonalidad con su número romano, un teclado para cada una, las progresiones que forman y un orden de práctica. Empieza por **Do mayor**, que no tiene teclas negras, y sigue por **La menor**, que usa las mismas notas.",
            });

            foreach (var mode in new[] { SongKeyMode.Major, SongKeyMode.Minor })
            {
                // Unlike the key and scale hubs, rows come from AllKeys filtered by whether the
                // English triad page exists. That is the same filter Generate uses to decide which
                // Spanish triad pages to build. The ordering matches the other hubs.
                var keys = MusicPageFacts.AllKeys.Where(k => k.Mode == mode && context.PageExists(TriadPageGenerator.PageId(k))).OrderBy(k => k.GetAccidentals().Count).ThenBy(k => k.NoteName.ToString(), StringComparer.Ordinal).ToList();
                var body = new StringBuilder();
                body.Append("| Tonalidad | Tríadas |\n|---|---|\n");
                foreach (var key in keys)
                {
                    var english = "Tríadas de " + SpanishMusic.KeyName(key);
                    // Same fallback chain as the scale hub: Spanish triad page if published, else
                    // English triad page if it exists, else the plain label.
                    var link = TwinLink(context, english, LocaleTwins.EsTriadId(key), TriadPageGenerator.PageId(key));
                    body.Append($"| {link} | {string.Join(" ", MusicPageFacts.DiatonicTriads(key).Select(t => t.Symbol))} |\n");
                }
                page.Sections.Add(new GeneratedSection
                {
                    Slug = mode == SongKeyMode.Major ? "triadas-de-las-tonalidades-mayores" : "triadas-de-las-tonalidades-menores",
                    Heading = mode == SongKeyMode.Major ? "Tríadas de las tonalidades mayores" : "Tríadas de las tonalidades menores",
                    Body = body.ToString().Trim(),
                });
            }

            page.Relationships[""] = context.ExistingLinks(new[] { "es", "es/tonalidades", "es/escalas-de-piano", "es/acordes-de-piano" });
            return page;
        }

        // ---------- root ----------

        private GeneratedWebPage Root(WebPageGeneratorContext context)
        {
            var page = new GeneratedWebPage();
            // The root has the bare "es" id, which each hub lists first among its related links.
            page.Id = "es";
            page.Title = RootTitle;
            page.Preview = KeyPageGenerator.Truncate("Aprende piano tocando: acordes, tonalidades y escalas explicados en español, con teclados interactivos que corrigen lo que tocas. Gratis y sin descargas.", 160);
            page.Keywords = new List<string> { "aprender piano online", "teoria musical piano", "acordes tonalidades y escalas de piano", "piano en español" };
            page.Sections.Add(new GeneratedSection
            {
                Slug = "chordzy-en-espanol",
                Heading = RootTitle,
                Body = "Chordzy es un juego para aprender piano que escucha lo que tocas y lo corrige nota a nota. Estas páginas en español cubren la teoría que se busca a diario, y cada una lleva teclados que puedes tocar con el ratón, la pantalla o un teclado MIDI:\n\n"
                    + "- [Acordes de piano](/es/acordes-de-piano): 120 acordes con sus notas, sus inversiones y un teclado para cada uno.\n"
                    + "- [Tonalidades](/es/tonalidades): las 24 tonalidades con su armadura, sus siete acordes y sus progresiones.\n"
                    + "- [Escalas de piano](/es/escalas-de-piano): las 24 escalas en una tabla.\n\n"
                    + "La aplicación y el resto del sitio están en inglés por ahora. Las [herramientas](/tools) (metrónomo, piano virtual, buscador de acordes, círculo de quintas y lectura a primera vista) funcionan igual en cualquier idioma.",
            });
            page.Relationships[""] = context.ExistingLinks(new[] { "es/acordes-de-piano", "es/tonalidades", "es/escalas-de-piano", "tools" });
            return page;
        }

        // ---------- shared ----------

        private static bool HasPage(ChordSpelling chord)
        {
            // Mirrors which chords ChordPageGenerator builds. A chord counts as having a page only
            // when its root is in Roots and its interval set is in Qualities.
            return ChordPageGenerator.Roots.Contains(chord.Root) && ChordPageGenerator.Qualities.Contains(chord.Interval);
        }

        private static bool HasPage(KeySignature key)
        {
            // Checks the key against MusicPageFacts.Keys with IsSameKey, the list Generate builds
            // Spanish key pages from.
            return MusicPageFacts.Keys.Any(k => k.IsSameKey(key));
        }

        private static string ChordLink(ChordSpelling chord)
        {
            // Falls back to the bare symbol, so tables stay readable for chords no page is built
            // for.
            return HasPage(chord) ? "[" + chord.Symbol + "](/" + ChordId(chord) + ")" : chord.Symbol;
        }

        private static string KeyLink(KeySignature key)
        {
            // Falls back to the plain Spanish key name when no Spanish key page is built for the
            // key.
            return HasPage(key) ? "[" + SpanishMusic.KeyName(key) + "](/" + KeyId(key) + ")" : SpanishMusic.KeyName(key);
        }

        /// <summary>
        /// Keeps the candidate keywords no other page owns (the fallback
        /// when none is left), claims the first one for this page and
        /// returns at most six.
        /// </summary>
        private static List<string> Claim(WebPageGeneratorContext context, string id, List<string> candidates, string fallback)
        {
            // Candidates are deduplicated and kept in their given order. A candidate survives when
            // it has no primary owner yet or already belongs to this id, so calling Claim twice
            // for the same id keeps the same keywords.
            var result = new List<string>();
            foreach (var candidate in candidates.Distinct())
            {
                var owner = context.PrimaryOwner(candidate);
                if (owner == null || owner == id) result.Add(candidate);
            }
            // The fallback is added without an ownership check. Only the first kept keyword is
            // claimed, and the cut to six comes after claiming: with eight candidates of which two
            // are owned elsewhere, six remain and all six are returned.
            if (!result.Any()) result.Add(fallback);
            context.ClaimPrimary(result.First(), id);
            return result.Take(6).ToList();
        }

        /// <summary>
        /// Indexed by position in the list Inversions returns, with 0 for the first inversion. The
        /// names feed headings and diagram captions, and the slugs feed section anchors.
        /// </summary>
        private static readonly string[] InversionNames = { "Primera", "Segunda", "Tercera" };
        private static readonly string[] InversionSlugs = { "primera", "segunda", "tercera" };

        /// <summary>
        /// Keyed by MusicInterval flag combinations, the same values ChordHub compares against
        /// ChordPageGenerator.Qualities. A quality missing here gets a table without a blurb.
        /// </summary>
        private static readonly Dictionary<MusicInterval, string> QualityBlurbs = new Dictionary<MusicInterval, string>
        {
            [MusicInterval.ThirdMajor | MusicInterval.Fifth] = "Brillante y estable. El acorde con el que empiezan y terminan la mayoría de las canciones.",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth] = "Una nota más baja en el medio, y cambia todo el carácter.",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim] = "Inestable a propósito. Existe para ir a otra parte.",
            [MusicInterval.ThirdMajor | MusicInterval.SixthMinor] = "Suspendido en el aire: ninguna tonalidad es dueña de él, y por eso sirve para pasar entre dos que sí lo son.",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "La atracción más fuerte de la música tonal. Quiere resolver, y quiere resolver ya.",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor] = "Cálido y sin prisa. El sonido de una balada que no tiene adónde ir.",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "Menor sin melancolía. El soul, el jazz y buena parte de la música de cine viven aquí.",
            [MusicInterval.SecondMajor | MusicInterval.Fifth] = "Ni mayor ni menor: la tercera se sustituye por la nota de abajo.",
            [MusicInterval.Fourth | MusicInterval.Fifth] = "La tercera se sustituye por la nota de arriba. Tensión sin oscuridad.",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SecondMajor2] = "Un acorde mayor con un color más encima y nada quitado.",
        };

        /// <summary>
        /// Lowercase because TriadChordBody inserts them mid-sentence after "sobre la". DegreesBody
        /// keeps its own capitalized copy for its table.
        /// </summary>
        private static readonly string[] MajorDegreeNames = { "tónica", "supertónica", "mediante", "subdominante", "dominante", "superdominante", "sensible" };
        private static readonly string[] MinorDegreeNames = { "tónica", "supertónica", "mediante", "subdominante", "dominante", "superdominante", "subtónica" };

        /// <summary>
        /// Only 1 through 7 have words; CountWord prints any other number as digits.
        /// </summary>
        private static readonly Dictionary<int, string> CountWords = new Dictionary<int, string>
        {
            [1] = "uno",
            [2] = "dos",
            [3] = "tres",
            [4] = "cuatro",
            [5] = "cinco",
            [6] = "seis",
            [7] = "siete",
        };

        /// <summary>
        /// Twelve entries, one per integer note-name value from NoteProperNames.ToNoteName. Only
        /// ScaleNotesBody reads them, for notes MusicPageFacts flags as white-key accidentals.
        /// </summary>
        private static readonly string[] WhiteKeyNames = { "Do", "Do", "Re", "Re", "Mi", "Fa", "Fa", "Sol", "Sol", "La", "La", "Si" };
    }
}
