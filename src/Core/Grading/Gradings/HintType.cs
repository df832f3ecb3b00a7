using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Grading.Gradings
{
    /// <summary>
    /// The focus a <see cref="GradeHint" /> names; any other value is a <see cref="GradingGroup" /> to drill.
    /// </summary>
    public static class HintType
    {
        public const GradingGroup Nothing = GradingGroup.None;
    }
}
