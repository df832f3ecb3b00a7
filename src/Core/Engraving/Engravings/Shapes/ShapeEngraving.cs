using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Shapes
{
    /// <summary>
    /// Abstract base for all engravings that are actually drawn (glyphs, lines and paths).
    /// Holds identifiers and the Y-flip baseline used to compute the world position.
    /// </summary>
    [ApiDocs("Base engraving type for anything that's actually drawn")]
    internal abstract class ShapeEngraving : Engraving, IBeatSpan
    {
        public string Id { get; set; }

        public string ChildId { get; set; }

        /// <summary>
        /// Baseline used to flip the vertical axis when computing <see cref="WorldPosition"/>.
        /// </summary>
        public float InvertY { get; set; }

        protected ShapeEngraving()
        {
        }

        public override uint? StaffIdx => null;
        public override ushort? Voice => null;

        /// <summary>
        /// Only Y is mirrored. X is a plain offset.
        /// </summary>
        public override ZPoint WorldPosition => new(
            Position.X + WorldOffset.X,
            InvertY - (Position.Y + WorldOffset.Y)
        );

        /// <summary>
        /// Returns the group with this shape added.
        /// </summary>
        internal override ShapeGroup AddToShapeGroup(ShapeGroup group)
        {
            return group.WithShapes(this);
        }
    }
}
