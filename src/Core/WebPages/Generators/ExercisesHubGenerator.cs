/*
 * Builds the single hub page for the exercises from the exercise seed. Every song of every
 * exercise set is flattened into one list and split by ExerciseKind: stubs with a kind become the
 * no-instrument practice sections, and stubs with ExerciseKind.None become the piano sets. The
 * practice block is added only when such stubs exist. After it come a piano summary that names the
 * sets through Sets, one section per piano set with key counts from KeyList, and four fixed prose
 * sections. The result is a one-page list whose sections keep seed order and whose slugs must stay
 * unique for GeneratedWebPage's validation to pass.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Exercises;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.WebPages.Generators
{
    /// The discoverability page for the practice exercises, aimed at searches such as
    /// "piano exercises for beginners", "piano technique exercises" and "piano finger
    /// exercises".
    public class ExercisesHubGenerator : IWebPageGenerator
    {
        /// <summary>
        /// Used as the page Id, so it is also the folder name GeneratedWebPage.Write creates under
        /// the pages directory and the prefix of every section id ("exercises#slug").
        /// </summary>
        public const string PageId = "exercises";

        public string Name
        {
            get
            {
                return "exercises-hub";
            }
        }

        public bool RewritesItsPages
        {
            get
            {
                return false;
            }
        }

        public List<GeneratedWebPage> Generate(WebPageGeneratorContext context)
        {
            // Order follows the seed: sets in their listed order, then each set's songs in theirs.
            // That order becomes the order of the per-stub sections below.
            var songs = TuneLib.ExercisesSeed.All.SelectMany(e => e.Songs).ToList();

            // The two filters split on the same test, so each stub lands in exactly one of the
            // lists.
            var practiceStubs = songs.Where(s => s.ExerciseKind != ExerciseKind.None).ToList();
            var pianoStubs = songs.Where(s => s.ExerciseKind == ExerciseKind.None).ToList();

            var page = new GeneratedWebPage
            {
                Id = PageId,
                Title = HubScreens.Exercises.Title,

                Preview =
                    "Free piano exercises: scales and triad chords in every major and minor key, " +
                    "graded note by note. No hardware needed to start.",

                Keywords = new List<string>
                {
                    "piano exercises",
                    "piano exercises for beginners",
                    "beginner piano exercises",
                    "piano technique exercises",
                    "piano finger exercises",
                },
                Sections = new List<GeneratedSection>()
            };

            if (practiceStubs.Count > 0)
            {
                page.Sections.Add(new GeneratedSection
                {
                    Slug = "no-instrument-required",
                    Heading = "No Instrument Required",
                    Body =
                        "Play these exercises from anywhere. Sight reading asks you to name highlighted " +
                        "notes on a short score with letter buttons. Ear training plays a tonic cadence, " +
                        "then a note, and asks for its scale degree. No MIDI keyboard is required. " +
                        "A stage clears at ninety percent first-answer accuracy.",
                });

                foreach (var s in practiceStubs)
                {
                    // The stub id is the slug, so it must differ from every other stub id and from
                    // the fixed slugs on this page, or Validate throws for duplicate slugs; the
                    // title must also fit the 55-character heading limit.
                    page.Sections.Add(new GeneratedSection
                    {
                        Slug = s.Id,
                        Heading = s.Title,
                        Body = s.About + "\n\n[Open " + s.Title.ToLowerInvariant() + "](/exercises/" + s.Id + ")"
                    });
                }
            }

            // The set names are spliced into the first sentence; see Sets for how one, two or more
            // titles are joined.
            page.Sections.Add(new GeneratedSection
            {
                Slug = "piano-exercises",
                Heading = "Piano exercises",
                Body =
                    "Chordzy's piano exercises are " + Sets(pianoStubs) + " in every major and minor key, played " +
                    "on the on-screen piano to start, or on your own MIDI keyboard. They are short on " +
                    "purpose. A scale teaches you where a key's sharps and flats sit under your hand, and " +
                    "it trains your ear while it does. A chord drill builds finger speed and dexterity with " +
                    "no song to get in the way.\n\n" +
                    "Scales and chords are the oldest piano technique exercises there are. They also make " +
                    "good piano exercises for beginners, because a beginner can play one octave on day one.\n\n" +
                    "Every scale uses the same seven-note formula, and every triad is built from the same " +
                    "basic pattern. Learn it in C and you already know most of it in F sharp.",
            });

            foreach (var s in pianoStubs)
            {
                // Signatures are gathered from every score without removing repeats, so keys.Count
                // counts each signature, while KeyList counts distinct names per mode. The two
                // differ when a key appears in more than one score: two scores in the same major
                // key give a count of 2 but "1 (...)" for major.
                var keys = s.Scores
                    .SelectMany(score => score.KeySignatures)
                    .ToList();

                page.Sections.Add(new GeneratedSection
                {
                    Slug = s.Id,
                    Heading = SongExercisesPage.PianoSetTitle(s),
                    Body =
                        s.About +
                        "\n\n" + string.Format("The set covers {0} keys: {1} major and ", keys.Count, KeyList(keys, SongKeyMode.Major)) +
                        KeyList(keys, SongKeyMode.Minor) + " minor.\n\n" +
                        "[Practice " + s.Title.ToLowerInvariant() + " in the app](/exercises/" + s.Id + ")"
                });
            }

            page.Sections.Add(new GeneratedSection
            {
                Slug = "what-each-exercise-plays",
                Heading = "What each exercise plays",
                Body =
                    "Keys with two names get both. F sharp major and G flat major are the same notes, " +
                    "but they are written differently.\n\n" +
                    "A scale exercise starts with one octave. Then it runs two octaves up and back down. " +
                    "After that come the same two octaves in contrary motion, where the hands move in " +
                    "opposite directions and meet again.\n\n" +
                    "A chord exercise plays the triad on each of the scale's seven notes, going up the " +
                    "scale and back down. Arpeggios follow. The last segments are inversions: first and " +
                    "second on their own, then every inversion of each chord in a row.",
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "how-the-exercises-are-graded",
                Heading = "How the exercises are graded",
                Body =
                    "Grading works note by note. Chordzy listens to what your keyboard sends and checks " +
                    "each note against the music on screen. An exercise is split into short segments. " +
                    "The first one starts with the right hand alone, then the left, and the music waits " +
                    "for each right note. After that every segment is played with both hands at 60% of " +
                    "the tempo, then 90%, then full speed. That is the standard rising from intermediate " +
                    "to upper intermediate. Scales start at 88 BPM, a tempo picked to roughly match the " +
                    "ABRSM grades.\n\n" +
                    "Your score is the share of notes you hit, less what your timing lost. A wrong extra " +
                    "note costs you too. How hard you press and when you let go do not count yet; those " +
                    "come in at the advanced levels.",
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = "what-you-need",
                Heading = "What you need",
                Body =
                    "The exercises open in the Chordzy player. On a computer it reads a keyboard in " +
                    "Chrome, Edge, Opera or Firefox. Safari cannot, so use another browser on a Mac, or " +
                    "the [desktop app](/install). If your keyboard does not show up, " +
                    "[MIDI keyboards](/help/hardware/midi-keyboards) has the fix.\n\n" +
                    "To see the theory before you play it, [music theory](/sheet-music/music-theory) has " +
                    "a page for every scale and its triads, [piano scales](/sheet-music/piano-scales) " +
                    "collects the scales in one place and [piano chords](/sheet-music/piano-chords) does " +
                    "the same for chords. Keep time with the [metronome](/tools/metronome).",
            });

            // Exactly one page is produced, whatever the seed holds.
            return new List<GeneratedWebPage> { page };
        }

        /// <summary>
        /// Lower-cases each title and joins them as prose. ["Scales", "Chords", "Arpeggios"] gives
        /// "scales, chords and arpeggios" and two titles give "scales and chords". One title is
        /// returned alone and an empty list gives an empty string.
        /// </summary>
        private static string Sets(List<SongStub> songs)
        {
            var titles = songs.Select(s => s.Title.ToLowerInvariant()).ToList();

            return titles.Count > 1
                ? string.Join(", ", titles.Take(titles.Count - 1)) + " and " + titles.Last()
                : string.Join("", titles);
        }

        /// <summary>
        /// Keeps the signatures of one mode, turns each note name into its spaced form and removes
        /// repeats after that conversion, then prints the count before the names. Two distinct
        /// names X and Y give "2 (X, Y)"; no signature in that mode gives "0 ()".
        /// </summary>
        private static string KeyList(List<KeySignature> keys, SongKeyMode mode)
        {
            var names = keys
                .Where(k => k.Mode == mode)
                .Select(k => NoteProperNames.ToSpacedString(k.NoteName))
                .Distinct()
                .ToList();

            return string.Format("{0} ({1})", names.Count, string.Join(", ", names));
        }
    }
}
