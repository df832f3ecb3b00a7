/*
 * Holds a GradedMark and exposes it through the base container's GradedObject property.
 */
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Engraving.Engravings.Concepts
{
    internal class GradedMarkContainer : GradedObjectContainer
    {
        public GradedMark Grade { get; set; }
        /// <summary>
        /// Reads Grade on each access, so reassigning Grade changes what this returns.
        /// </summary>
        public override GradedObject GradedObject => this.Grade;
    }
}
