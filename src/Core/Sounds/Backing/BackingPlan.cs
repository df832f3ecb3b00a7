using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Sounds.Patterns;

namespace Veldetro.Core.Sounds.Backing
{
    /// <summary>
    /// One backing part and the role it plays in the band.
    /// </summary>
    public class BackingVoice
    {
        public BackingRole Role { get; }
        public InstrumentCategory Category { get; }
        public ScorePart Part { get; }

        public BackingVoice(BackingRole role, ScorePart part)
        {
            Role = role;
            Part = part;
            Category = role switch
            {
                BackingRole.Drums => InstrumentCategory.Percussion,
                BackingRole.Bass => InstrumentCategory.Bass,
                _ => InstrumentCategory.Piano
            };
        }
    }

    /// <summary>
    /// What the band plays under a part, for given settings.
    /// </summary>
    public class BackingPlan
    {
        public BackingSettings Settings { get; }
        public List<BackingVoice> Voices { get; }

        /// <summary>
        /// The roles that sound, e.g. "Keys, Bass, Drums".
        /// </summary>
        public string Roles => string.Join(", ", Voices.Select(v => v.Role).Distinct().OrderBy(r => r));

        private BackingPlan(BackingSettings settings, List<BackingVoice> voices)
        {
            Settings = settings;
            Voices = voices;
        }

        private static BackingRole RoleOf(ScorePart part) =>
            part.Instrument == InstrumentType.Drum || part.Name == BackingTrackBuilder.DrumsPartName ? BackingRole.Drums
            : part.Instrument == InstrumentType.Bass || part.Name == BackingTrackBuilder.BassPartName ? BackingRole.Bass
            : BackingRole.Keys;

        /// <summary>
        /// The band for the parts: none when backing is off, and no drums when drums are off.
        /// </summary>
        public static BackingPlan ForParts(IEnumerable<ScorePart> parts, BackingSettings settings, BackingStyle style)
        {
            var copy = settings.Copy();
            var voices = !copy.Enabled ? new List<BackingVoice>() : parts
                .Select(p => new BackingVoice(RoleOf(p), p))
                .Where(v => copy.DrumsEnabled || v.Role != BackingRole.Drums)
                .ToList();
            return new BackingPlan(copy, voices);
        }

        /// <summary>
        /// With a style, the band is written from the chord symbols of the score's solo part;
        /// without one (or with no chords) it is the score's other parts.
        /// </summary>
        public static BackingPlan For(Score score, ScorePart part, BackingSettings settings)
        {
            var style = BackingStyles.ById(settings.StyleId);
            IReadOnlyList<ScorePart> parts = style != null && score.Parts.Any(p => p.IsImprovSolo && p.Spans.OfType<HarmonySpan>().Any())
                ? BackingTrackBuilder.PartsFor(score, style)
                : score.Parts.Where(p => p != part && !p.IsImprovSolo).ToList();
            return ForParts(parts, settings, style);
        }
    }
}
