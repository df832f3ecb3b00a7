using IZ.Core.Data;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Grading.Gradings
{
    /// <summary>
    /// Watches the grades of an attempt for a player who struggles: a run of missed or extra notes,
    /// counted as each note is graded, points the drill-down at accuracy, and a pause with no note
    /// hit marks the attempt halted.
    /// </summary>
    public class GradeHint : TransientObject
    {
        const int MissesForHint = 3;
        const decimal HaltSeconds = 3m;

        readonly GradedAttempt _attempt;
        int _misses;
        decimal _idleSeconds;

        public GradingGroup DrillDownFocus { get; private set; } = HintType.Nothing;

        public GradeHint(GradedAttempt attempt) : base(attempt.Context)
        {
            _attempt = attempt;
        }

        public void OnHitNote(GradedNote note)
        {
            _misses = 0;
            _idleSeconds = 0;
        }

        public void OnMissedNote(GradedNote note) => _misses++;

        public void OnExtraNote(PlayedNote note) => _misses++;

        public void CompileGrade(IncrementalGrade grade)
        {
            if (grade == null) return;
            var focus = _misses >= MissesForHint ? GradingGroup.Accuracy : HintType.Nothing;
            if (_idleSeconds >= HaltSeconds) focus |= GradingGroup.Halted;
            DrillDownFocus = focus;
        }

        /// <summary>
        /// The focus when this time first halts the attempt, else <see cref="HintType.Nothing" />.
        /// </summary>
        public GradingGroup AddTime(decimal seconds)
        {
            if (_attempt.IsAttemptComplete || DrillDownFocus.HasFlag(GradingGroup.Halted)) return HintType.Nothing;
            _idleSeconds += seconds;
            if (_idleSeconds < HaltSeconds) return HintType.Nothing;
            DrillDownFocus |= GradingGroup.Halted;
            return DrillDownFocus;
        }
    }
}
