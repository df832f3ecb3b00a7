/*
 * Represents a pedal marking as a zero-sized span on one staff. The constructor takes its staff
 * index and beat number from the mark it was built for. The start and stop glyphs are set
 * afterwards and added as shapes when the group is built.
 */
using System;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Time;
using IZ.Core.Utils.Drawing;
namespace Veldetro.Core.Engraving.Engravings.Concepts
{
  internal class PedalEngraving : ConceptEngraving
  {

    public override EngravingStyle Style => EngravingStyle.Span;

    public override ZSize Size { get; }

    public override uint? StaffIdx { get; }

    protected override string ChildId => "pedal";

    public GlyphEngraving PedalStart { get; set; }

    public GlyphEngraving PedalStop { get; set; }

    internal override ShapeGroup ToShapeGroup(ShapeGroup parent)
    {
      return base.ToShapeGroup(parent).WithShapes(new[] { PedalStart, PedalStop });
    }

    public PedalEngraving(ScoreEngraver engraver, MarkEngraving mark)
    {

      StaffIdx = mark.StaffIdx;
      BeatNumber = mark.BeatNumber;

      var width = 0F;
      var height = 0F;

      // Both dimensions stay at 0, so this concept reserves no space of its own.
      Size = new ZSize(width, height);

    }
  }
}
