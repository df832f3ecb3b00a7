using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// The registry of the portable exercises (played without an instrument): the page each opens
    /// on, what it trains and which dimensions its grade measures.
    /// </summary>
    public sealed class ExerciseDefinition
    {
        public static readonly ExerciseDefinition NoteReading = new(ExerciseKind.NoteReading, PracticeDomain.Reading,
            SightReadingArticle.PageId, "Sight Reading Practice", GradedDimensions.Accuracy, false,
            "A note appears on the staff.", "Name it before the next one comes.");

        public static readonly ExerciseDefinition EarTraining = new(ExerciseKind.EarTraining, PracticeDomain.Aural,
            "exercises/ear-training", "Ear Training", GradedDimensions.Accuracy, false,
            "A cadence sets the key, then a sound plays.", "Name the scale degree or the chord you hear.");

        public static readonly ExerciseDefinition RhythmTraining = new(ExerciseKind.RhythmTraining, PracticeDomain.Performance,
            "exercises/rhythm-training", "Rhythm Training", GradedDimensions.Timing, true,
            "Listen to a short rhythm over the metronome.", "Tap it back on one pad, in time.");

        private static readonly ExerciseDefinition[] All = { NoteReading, EarTraining, RhythmTraining };

        public ExerciseKind Kind { get; }
        public PracticeDomain Domain { get; }
        public string Path { get; }
        public string PageTitle { get; }
        public GradedDimensions Measured { get; }

        /// <summary>
        /// Runs on its static page in the browser, without starting the app.
        /// </summary>
        public bool IsLightweight { get; }

        public IReadOnlyList<string> Introduction { get; }

        private ExerciseDefinition(ExerciseKind kind, PracticeDomain domain, string path, string pageTitle,
            GradedDimensions measured, bool isLightweight, params string[] introduction)
        {
            Kind = kind;
            Domain = domain;
            Path = path;
            PageTitle = pageTitle;
            Measured = measured;
            IsLightweight = isLightweight;
            Introduction = introduction;
        }

        /// <summary>
        /// Null for a kind that is no portable exercise (None).
        /// </summary>
        public static ExerciseDefinition ForKind(ExerciseKind kind) => All.FirstOrDefault(d => d.Kind == kind);

        /// <summary>
        /// Whether a normalized path (no leading or trailing slash) is a lightweight exercise's page.
        /// </summary>
        public static bool IsLightweightPath(string path) =>
            path != null && All.Any(d => d.IsLightweight && string.Equals(d.Path, path, StringComparison.OrdinalIgnoreCase));
    }
}
