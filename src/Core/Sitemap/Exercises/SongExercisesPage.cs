using System.Collections.Generic;
using System.Linq;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;

namespace Veldetro.Core.Sitemap.Exercises
{
    // `key` query choice values offered by the key selector: the circle's key
    // signatures, plus "Any".
    public class SongExercisesPage : ExercisesSubPage<SongStub>
    {
        /// <summary>
        /// Matched exactly by KeyForChoice, so renaming it also changes which query value means "no
        /// key pinned".
        /// </summary>
        public const string AnyChoice = "Any";

        // The signatures the key selector shows, in circle order.
        public static IReadOnlyList<KeySignature> FilterKeys { get; } =
            CircleOfFifths.GetKeySignatures(givenKey: false);

        /// <summary>
        /// "Any" is always first, then the short names in FilterKeys order; KeyForChoice looks
        /// choices up by the same GetShortName(" ") text.
        /// </summary>
        public static IReadOnlyList<string> KeyChoices { get; } = new[] { AnyChoice }
            .Concat(FilterKeys.Select(k => k.GetShortName(" "))).ToArray();

        // null = no key pinned.
        public static KeySignature DefaultKey { get; }

        // null for empty, "Any", or an unknown choice.
        public static KeySignature KeyForChoice(string choice)
        {
            // Empty, null and "Any" all map to DefaultKey, which is null, so ScoresInKey returns
            // every score.
            if (string.IsNullOrEmpty(choice) || choice == AnyChoice) return DefaultKey;
            // An unrecognised choice also falls back to DefaultKey rather than failing.
            return FilterKeys.FirstOrDefault(k => k.GetShortName(" ") == choice) ?? DefaultKey;
        }

        /// <summary>
        /// With a null key every score is kept; otherwise a score is kept if any of its parts has
        /// an equal key signature.
        /// </summary>
        public static List<ScoreStub> ScoresInKey(SongStub set, KeySignature key) =>
            key == null
                ? set.Scores.ToList()
                : set.Scores.Where(s => s.Parts.Any(p => p.KeySignature.Equals(key))).ToList();

        // A score is played from the exercises page via its "#play-<score id>!" fragment.
        public static string ScoreLaunchPath(SongStub set, ScoreStub score) =>
            "exercises/" + set.Id + "#play-" + score.Id + "!";

        // The piano-side exercise set titles ("Songname exercises").
        public static string PianoSetTitle(SongStub song) => song.Title.TrimEnd('s') + " exercises";

        // Titles for the portable exercises' shared hub, taken from the
        // ExerciseDefinition registry.
        public static string PortableHubTitle(ExerciseKind kind) =>
            ExerciseDefinition.ForKind(kind)?.PageTitle
            ?? throw new System.ArgumentOutOfRangeException(nameof(kind), kind, "not a portable exercise hub");

        /// <summary>
        /// Only Piano and the two portable kinds get a custom title; every other kind keeps the
        /// base title.
        /// </summary>
        public override string Title => Data.ExerciseKind switch
        {
            ExerciseKind.Piano => PianoSetTitle(Data),

            // Portable exercises share one hub page.
            ExerciseKind.MusicSightReading or ExerciseKind.MusicWriting => PortableHubTitle(Data.ExerciseKind),

            _ => base.Title,
        };

        /// <summary>
        /// The song becomes the page's Data, which Title reads.
        /// </summary>
        public SongExercisesPage(ExercisesPage subPage, SongStub song) : base(subPage, song) { }
    }
}
