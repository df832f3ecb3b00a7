/*
 * Builds keyless arpeggio patterns from semitone offsets above a root, each played up or down, and
 * turns them into skill patterns whose id joins the interval name, the direction and the ordered
 * semitones.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Sounds.Intervals;

namespace Veldetro.Core.Skills.Seed
{
    /// <summary>
    /// A keyless pattern: the semitones of its notes above the root, played up or down.
    /// </summary>
    public class PatternStub
    {
        /// <summary>
        /// Offsets above the root only; the constructor prepends the root's 0 and does not sort
        /// them.
        /// </summary>
        private static readonly ushort[][] CommonShapes =
        {
            new ushort[] { 4, 7 },
            new ushort[] { 3, 7 },
            new ushort[] { 3, 6 },
            new ushort[] { 4, 8 },
            new ushort[] { 4, 7, 11 },
            new ushort[] { 4, 7, 10 },
            new ushort[] { 3, 7, 10 },
            new ushort[] { 7 },
            new ushort[] { 12 },
        };

        /// <summary>
        /// Each shape yields two stubs, ascending first, so the nine shapes give eighteen patterns.
        /// </summary>
        public static IEnumerable<PatternStub> CommonPatterns => CommonShapes
            .SelectMany(shape => new[] { new PatternStub(true, shape), new PatternStub(false, shape) });

        public PatternStub(bool ascending, params ushort[] semitones)
        {
            IsAscending = ascending;
            Interval = MusicIntervals.FromSemitoneIntervals(false, semitones);
            var steps = new short[] { 0 }.Concat(semitones.Select(s => (short) s));
            // Descending reverses the full list, so { 4, 7 } played down gives 7, 4, 0 and an id
            // ending in "-7_4_0".
            Semitones = (ascending ? steps : steps.Reverse()).ToList();
        }

        public bool IsAscending { get; }

        public MusicInterval Interval { get; }

        public List<short> Semitones { get; }

        public string Name => Interval.GetIntervalName();

        public string Id => Name + (IsAscending ? "+" : "-") + string.Join("_", Semitones);

        public SkillPattern ToSkillPattern() =>
            new SkillPattern { Id = Id, Name = Name, ChordInterval = Interval };
    }
}
