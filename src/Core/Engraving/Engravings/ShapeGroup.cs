using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Concepts;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// The drawable tree of an engraving: one group a concept (page, part, staff, measure, mark...),
    /// holding the shapes it draws and the groups of its child concepts. Positions are relative to
    /// the parent group; each shape's world offset is the sum of its groups' positions.
    /// </summary>
    internal class ShapeGroup : TransientObject, IConstrainedBeatSpan
    {
        public ZPoint Position { get; set; }
        public ZSize Size { get; set; }
        public EngravingStyle Style { get; }
        public string Id { get; }
        public uint? StaffIdx { get; }
        public ushort? Voice { get; }
        public ShapeGroup Parent { get; }
        public BeatRange BeatRange { get; }
        public GradedObject Graded { get; }
        public bool ConstrainOnset { get; }

        public List<ShapeEngraving> Shapes { get; } = new();
        public List<ShapeGroup> Children { get; } = new();

        /// <summary>
        /// The container the engraver returned the last time this group was engraved, handed back
        /// as the existing one so that a redraw reuses it.
        /// </summary>
        public IEngravedContainer Container { get; private set; }

        public long BeatNumber => BeatRange?.BeatNumber ?? 0;
        public long BeatDuration => BeatRange?.BeatDuration ?? 0;

        public ShapeGroup(IZContext context, ZPoint position, ZSize size, EngravingStyle style, string id,
            uint? staffIdx, ushort? voice, ShapeGroup parent, BeatRange beatRange, GradedObject graded,
            bool constrainOnset) : base(context)
        {
            Position = position ?? new ZPoint(0, 0);
            Size = size ?? new ZSize(0, 0);
            Style = style;
            Id = id;
            StaffIdx = staffIdx;
            Voice = voice;
            Parent = parent;
            BeatRange = beatRange;
            Graded = graded;
            ConstrainOnset = constrainOnset;
        }

        public ZPoint WorldPosition => Parent == null
            ? new ZPoint(Position.X, Position.Y)
            : new ZPoint(Parent.WorldPosition.X + Position.X, Parent.WorldPosition.Y + Position.Y);

        public ShapeGroup AddChild(ShapeGroup child)
        {
            if (child != null) Children.Add(child);
            return this;
        }

        public ShapeGroup WithConcepts(IEnumerable<ConceptEngraving> concepts)
        {
            if (concepts == null) return this;
            foreach (var concept in concepts)
                concept?.AddToShapeGroup(this);
            return this;
        }

        public ShapeGroup WithConcepts(params ConceptEngraving[] concepts) => WithConcepts((IEnumerable<ConceptEngraving>)concepts);

        /// <summary>
        /// Null shapes are skipped, so optional shapes can be passed as they are.
        /// </summary>
        public ShapeGroup WithShapes(IEnumerable<ShapeEngraving> shapes)
        {
            if (shapes == null) return this;
            var world = WorldPosition;
            foreach (var shape in shapes)
            {
                if (shape == null) continue;
                shape.WorldOffset = world;
                Shapes.Add(shape);
            }
            return this;
        }

        public ShapeGroup WithShapes(params ShapeEngraving[] shapes) => WithShapes((IEnumerable<ShapeEngraving>)shapes);

        /// <summary>
        /// Draws the group, its shapes and then its children through the engraver. A group outside
        /// the beat range, or one the filter refuses, is skipped with everything below it.
        /// </summary>
        public void Engrave(IEngraver engraver, EngravingOptions options, BeatRange beatRange,
            Func<ShapeGroup, bool> filter, IEngravedContainer parentContainer = null)
        {
            if (filter != null && !filter(this)) return;
            if (beatRange != null && BeatRange != null && Parent != null && !this.IsWithinBeatConstraint(beatRange)) return;

            Container = engraver.EngraveContainer(Style, Id, Position, Size, this, Container, parentContainer, Graded);
            foreach (var shape in Shapes)
            {
                if (beatRange != null && !(ConstrainOnset ? beatRange.ContainsBeatNumber(shape.BeatNumber) : shape.OverlapsWithBeatRange(beatRange))) continue;
                EngraveShape(engraver, options, shape);
            }

            foreach (var child in Children)
                child.Engrave(engraver, options, beatRange, filter, Container);

            engraver.CloseContainer(Container, true);
        }

        private void EngraveShape(IEngraver engraver, EngravingOptions options, ShapeEngraving shape)
        {
            var opts = new EngraverOptions
            {
                Container = Container,
                ShapeId = shape.ChildId ?? shape.Id,
                Style = shape.Style,
                Grade = Graded,
                LocalPosition = shape.Position,
                WorldOffset = shape.WorldOffset ?? WorldPosition,
                Size = shape.Size,
                BeatNumber = shape.BeatNumber,
                BeatDuration = shape.BeatDuration,
                Scale = options.Scale,
                TimeScale = shape.TimeScale,
                FlipX = shape.FlipX,
                FlipY = shape.FlipY,
                ConstrainOnset = shape.ConstrainOnset,
            };
            switch (shape)
            {
                case GlyphEngraving glyph:
                    opts.Glyph = glyph.Glyph;
                    engraver.EngraveGlyph(opts, glyph.Glyph);
                    break;
                case LineEngraving:
                    engraver.EngraveLine(opts);
                    break;
                case PathEngraving path:
                    engraver.EngravePath(opts, path.Path);
                    break;
                case TextEngraving text:
                    opts.FontFace = text.FontFace;
                    opts.FontSize = text.FontSize;
                    opts.FontMetrics = options.GetFontMetrics(text.FontFace);
                    engraver.EngraveText(opts, text.Text);
                    break;
            }
        }
    }
}
