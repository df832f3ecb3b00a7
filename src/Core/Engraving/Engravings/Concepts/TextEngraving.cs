using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Engraving.Engravings.Utils;

namespace Veldetro.Core.Engraving.Engravings.Concepts
{
    /// <summary>
    /// A run of text measured with the engraver's font metrics. The anchor says which point of the
    /// text the given position names; <see cref="Engraving.Position" /> is kept as the text's
    /// bottom-left corner.
    /// </summary>
    internal class TextEngraving : ShapeEngraving
    {
        public string Text { get; }
        public float FontSize { get; }
        public EngravingFontFace FontFace { get; }
        public Anchor Anchor { get; }
        public string Link { get; set; }

        public override EngravingStyle Style => EngravingStyle;
        public EngravingStyle EngravingStyle { get; set; }

        private readonly ZSize _size;
        public override ZSize Size => _size;

        public TextEngraving(ScoreEngraver engraver, string text, ZPoint pos, EngravingStyle style,
            EngravingFontFace fontFace, float fontSize, Anchor anchor, long beat, long dur = 0)
            : this(engraver, text, pos, null, style, fontFace, fontSize, anchor, beat, dur)
        {
        }

        /// <summary>
        /// With a box, the position names the box's corner and the text is anchored within the box.
        /// </summary>
        public TextEngraving(ScoreEngraver engraver, string text, ZPoint pos, ZSize box, EngravingStyle style,
            EngravingFontFace fontFace, float fontSize, Anchor anchor, long beat, long dur = 0)
        {
            Context = engraver.Context;
            Text = text ?? "";
            FontFace = fontFace;
            FontSize = fontSize;
            Anchor = anchor;
            EngravingStyle = style;
            BeatNumber = beat;
            BeatDuration = dur;
            _size = engraver.Options.GetFontMetrics(fontFace).MeasureText(Text, fontSize);

            var at = new ZPoint(pos.X, pos.Y);
            if (box != null)
            {
                if (anchor.HasFlag(Anchor.Right)) at.X += box.Width;
                else if (!anchor.HasFlag(Anchor.Left)) at.X += box.Width / 2;
                if (anchor.HasFlag(Anchor.Top)) at.Y += box.Height;
            }
            Position = anchor.ApplyTo(_size, at);
        }
    }
}
