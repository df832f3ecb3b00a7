namespace Veldetro.Core.Grading.Exercises
{
    public static class GradedDimensionsOps
    {
        /// <summary>
        /// Whether an attempt graded the dimension. Options that never set their dimensions (a played
        /// score rather than an exercise) graded them all.
        /// </summary>
        public static bool Measures(this GradedDimensions measured, GradedDimensions dimension) =>
            measured == GradedDimensions.None || (measured & dimension) == dimension;

        public static GradedDimensions Effective(this GradedDimensions measured) =>
            measured == GradedDimensions.None
                ? GradedDimensions.Accuracy | GradedDimensions.Timing | GradedDimensions.Dynamics | GradedDimensions.Pitch
                : measured;
    }
}
