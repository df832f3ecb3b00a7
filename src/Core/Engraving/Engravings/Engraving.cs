/*
 * Abstract base for engravings: subclasses supply style, size, staff and how they join a shape
 * group, while position, beat span, world offset and flip flags are settable state.
 */
namespace Veldetro.Core.Engraving.Engravings;

using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Time;

abstract class Engraving: TransientObject, IEngravedObject, IAmInternal, IBeatSpan, IBeatNumber, IBeatDuration {
    public abstract EngravingStyle Style { get; }
    public abstract ZSize Size { get; }
    public abstract uint? StaffIdx { get; }
    internal abstract ShapeGroup AddToShapeGroup(ShapeGroup group);

    protected Engraving() : base(null) { }

    // Where the engraving begins within its container / parent shape
    public ZPoint Position { get; set; } = new(0, 0);

    // The engraving's beat range
    public long BeatNumber { get; set; }
    public long BeatDuration { get; set; }

    [ApiDocs("Stores the offset for the position to draw it in the world space rather than relative")]
    public ZPoint WorldOffset { get; set; }
    /// <summary>
    /// Adds WorldOffset to Position on each axis, so (10,5) plus (100,200) gives (110,205).
    /// WorldOffset has no initial value, so it must be set before this is read.
    /// </summary>
    public virtual ZPoint WorldPosition => new(Position.X + WorldOffset.X, Position.Y + WorldOffset.Y);

    public virtual ushort? Voice => null;

    /// <summary>
    /// Zero unless a subclass overrides it.
    /// </summary>
    public virtual float TimeScale => 0f;
    public bool FlipX { get; set; }
    public bool FlipY { get; set; }
    // Whether the engraving's onset is kept within its container's range
    public bool ConstrainOnset { get; set; } = true;
}
