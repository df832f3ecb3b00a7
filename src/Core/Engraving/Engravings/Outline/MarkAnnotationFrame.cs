/*
 * Describes one annotation on a mark, either a glyph or a text run, with its measured size, side,
 * flips and horizontal offset. The constructors measure the content and take padding from the
 * mark's options. The fluent With, Center and ForGrace methods adjust settings and return the same
 * instance for chaining. WithStaffAlign and Center both write XOffset, so the later call wins.
 */
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Utils;

namespace Veldetro.Core.Engraving.Engravings.Outline;

internal class MarkAnnotationFrame
{
    public MarkFrame MarkFrame { get; }

    public bool Below { get; set; }

    /// <summary>
    /// Starts at zero, and the constructors set only its size.
    /// </summary>
    public ZRect Rect { get; } = new(0f, 0f, 0f, 0f);

    public GlyphName GlyphName { get; }

    public string Text { get; }

    public bool FlipX { get; }

    public bool FlipY { get; }

    public bool RightJustify { get; private set; }

    public bool StaffAlign { get; private set; }

    public float Padding { get; private set; }

    /// <summary>
    /// Any text makes this false, so only glyph annotations qualify.
    /// </summary>
    public bool IsClose => Text == null
        && GlyphName is
            GlyphName.NoteDot
            or GlyphName.Accent
            or GlyphName.Staccatissimo
            or GlyphName.Tenuto
            or GlyphName.StrongAccentUp;

    public float XOffset { get; private set; }

    /// When set, this glyph annotates a grace note.
    public NoteFrame GraceNote { get; private set; }

    public MarkAnnotationFrame ForGrace(NoteFrame grace)
    {
        GraceNote = grace;
        return this;
    }

    public float FontSize { get; private set; }

    public EngravingFontFace FontFace { get; }

    /// <summary>
    /// Centres the glyph over the note head width: a 10-wide note and 6-wide glyph give XOffset 2.
    /// </summary>
    public MarkAnnotationFrame(MarkFrame mf, GlyphName glyphName, bool below, bool flipX = false, bool flipY = false)
    {
        Padding = mf.Options.AnnotationPad;
        this.MarkFrame = mf;
        this.GlyphName = glyphName;
        Below = below;
        FlipX = flipX;
        FlipY = flipY;
        Rect.Size = GlyphNames.GetZSize(glyphName, mf.Options.Scale);
        XOffset = (mf.Options.GlyphNoteSize.Width - Rect.Size.Width) / 2;
    }

    /// <summary>
    /// Text frames keep XOffset at 0 and GlyphName at its default.
    /// </summary>
    public MarkAnnotationFrame(MarkFrame mf, string text, float fontSize, bool below,
        EngravingFontFace fontFace = EngravingFontFace.Bold | EngravingFontFace.Italic)
    {
        Padding = mf.Options.AnnotationPad;
        this.MarkFrame = mf;
        this.Text = text;
        Rect.Size = mf.Options.GetFontMetrics(fontFace).MeasureText(text, fontSize);
        Below = below;
        FontFace = fontFace;
        FontSize = fontSize;
    }

    public MarkAnnotationFrame WithRightJustify()
    {
        RightJustify = true;
        return this;
    }

    public MarkAnnotationFrame WithStaffAlign()
    {
        StaffAlign = true;
        XOffset = 0f;
        return this;
    }

    public MarkAnnotationFrame WithPadding(float padding)
    {
        Padding = padding;
        return this;
    }

    /// <summary>
    /// Centres within width w, e.g. w 12 and width 8 give 2; a wider rect gives a negative offset.
    /// </summary>
    public MarkAnnotationFrame Center(float w)
    {
        XOffset = (w - Rect.Size.Width) / 2f;
        return this;
    }
}
