using System.Collections.Generic;
using IZ.Core.Observability;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    /// The metrics a move of a learner's lesson pointer records: the lesson started on the first
    /// move, the step left behind completed on a forward move, and the lesson completed when the
    /// pointer leaves the last step. Moves back or onto the same step record nothing.
    /// </summary>
    public static class LessonStepMetrics
    {
        public const string LessonGroup = ZMetrics.Root + ".lesson";
        public const string Start = LessonGroup + ".start";
        public const string StepComplete = LessonGroup + ".step.complete";
        public const string Complete = LessonGroup + ".complete";

        public static IEnumerable<(string Name, Dictionary<string, object> Tags)> Events(string lessonId,
            LessonStep previousStep, int previousOrder, bool hadPointer, LessonStep step)
        {
            if (!hadPointer)
            {
                yield return (Start, Tags(lessonId, step));
                yield break;
            }

            // A null step is the pointer past the last step: the lesson is done.
            if (step != null && step.Order <= previousOrder) yield break;
            yield return (StepComplete, Tags(lessonId, previousStep));
            if (step == null) yield return (Complete, Tags(lessonId, null));
        }

        private static Dictionary<string, object> Tags(string lessonId, LessonStep step)
        {
            var tags = new Dictionary<string, object> { ["lesson"] = lessonId };
            if (step != null) tags["step"] = step.Id;
            return tags;
        }
    }
}
