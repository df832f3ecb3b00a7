/*
 * Builds the engraving objects for individual notes, whole pages and the rows on a page, and turns
 * each into a shape tree through ToShapeGroup. A page takes its size and margins from the
 * engraver's options, may add a footer when the watermark flag is set, and reserves header space
 * with AddTitle. Rows are then stacked downward with AddRow from AtY, and each row builds one
 * ScorePartEngraving per score part frame. The page is finished with SpaceRows or FinishStrip, and
 * SetFinished derives its beat span. Y grows upward: the header is placed by subtracting from the
 * page height, while the footer grows upward through the shared _footerTop field, which BottomY
 * and AddRights both read. A note takes its glyph name, position and rest status from the
 * NoteFrame that its mark's frame holds for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Outline;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using IZ.Core.Contexts;

namespace Veldetro.Core.Engraving.Engravings.Concepts
{
  internal class NoteEngraving : ConceptEngraving, IBeatNumber
  {
    /// <summary>
    /// Copies the engraver and context from the owning mark, then finds this note's frame in the
    /// mark frame by score uuid and builds the note glyph from it.
    /// </summary>
    internal NoteEngraving(Note note, MarkEngraving markEngraving)
    {
      Engraver = markEngraving.Engraver;
      Context = markEngraving.Context;
      Note = note;
      // Notes without a pitch get -1 in place of a semitone number.
      NoteSemitone = note.Pitch?.ToSemitoneNumber() ?? -1;
      BeatNumber = note.BeatNumber;
      BeatDuration = note.BeatDuration;
      TieState = (int?) NoteFlags.GetTieState(note.Flags);

      MarkEngraving = markEngraving;

      // A note whose score uuid has no frame in the mark frame is a hard failure, so layout never
      // proceeds without a glyph rectangle.
      NoteFrame = markEngraving.MarkFrame.NoteFrames.FirstOrDefault(nf => nf.Uuid == note.GetScoreUuid())
        ?? throw new SystemException("Missing NoteFrame " + note.GetScoreUuid());
      NoteGlyphEngraving = new GlyphEngraving(Engraver, NoteFrame.GlyphName, new ZPoint(0, 0), IsRest ? EngravingStyle.Rest : EngravingStyle.Note, note.BeatNumber, note.BeatDuration);
      // For a beamed grace note, Fit pins the glyph to the frame's rectangle size.
      if (NoteFrame.IsBeamedGrace)
        NoteGlyphEngraving.Fit = NoteFrame.GlyphRect.Size;
      Position = NoteFrame.GlyphRect.Position;
    }

    public int NoteSemitone { get; set; }

    public override uint? StaffIdx => (uint) Note.MarkMeasureStaffId;
    protected override string ChildId => Note.Id.ToString();

    public NoteFrame NoteFrame { get; }
    public int Steps => NoteFrame.Steps;
    public bool IsRest => NoteFrame.IsRest;
    public GlyphEngraving NoteGlyphEngraving { get; }

    public Note Note { get; private set; }
    public GradedNote? GradedNote { get; private set; }
    public override float TimeScale => MarkEngraving.TimeScale;

    public MarkEngraving MarkEngraving { get; set; }
    internal ScoreEngraver Engraver { get; private set; }
    internal EngravingOptions Options => Engraver.Options;

    public InstrumentType InstrumentType => Engraver.InstrumentType;
    public NoteLetter Letter => Note.NoteLetter;
    /// <summary>
    /// Even step counts sit on a staff line and odd ones in a space; for example Steps 4 is on a
    /// line and Steps 3 is not.
    /// </summary>
    public bool IsOnLine => Steps % 2 == 0;
    public List<GlyphEngraving> Accidentals { get; } = new List<GlyphEngraving>();
    public List<LineEngraving> DebugLines { get; } = new List<LineEngraving>();
    public bool IsDecorationAbove => MarkEngraving.IsDecorationAbove(this);

    public TupletEngraving? Tuplet { get; set; }
    public int? TieState { get; set; }
    public int? SlurState { get; set; }
    public override EngravingStyle Style => IsRest ? EngravingStyle.Rest : EngravingStyle.Note;
    public override ZSize Size => EngravingSizes.GetSize(GetShapes(Accidentals, NoteGlyphEngraving));

    /// <summary>
    /// Matches this note to a graded note by the expected note's Uuid. A null mark clears
    /// GradedNote, and the log entry is written only when the mark has graded notes but none of
    /// them match.
    /// </summary>
    internal void PrepareToGrade(GradedMark? gradedMark)
    {
      GradedNote = gradedMark?.GradedNotes.FirstOrDefault(m => m.ExpectedNote.Uuid.Equals(Note.Uuid));
      if (GradedNote == null && gradedMark != null && gradedMark.GradedNotes.Any())
        ZContexts.Information(Log, "[GRADE] no graded note found {uuid}", Note.Uuid);
    }

    public override GradedObject? Graded => GradedNote;

    internal List<GlyphEngraving> EngraveDots(float xOff)
    {
      // Starts half a dot height below Position.Y so the dot is centred, then adds half the rest
      // glyph height or half the note head height. On-line notes add another half head so the dot
      // moves into the space; with head height 10 and dot height 2 on a line, atY = Y - 1 + 5 + 5
      // = Y + 9.
      var atY = Position.Y - GlyphNames.GetZSize(GlyphName.NoteDot, Options.Scale).Height / 2
        + (IsRest ? NoteFrame.GlyphRect.Height / 2 : Options.GlyphNoteSize.Height / 2)
        + (IsOnLine ? Options.GlyphNoteSize.Height / 2 : 0);
      var at = new ZPoint(xOff, atY);
      return GlyphEngraving.Dots(Engraver, Note.DotCount, at, BeatNumber, BeatDuration);
    }

    /// <summary>
    /// Adds the tuplet concept, then accidentals, debug lines and the note glyph, in that order, on
    /// top of the base group.
    /// </summary>
    internal override ShapeGroup ToShapeGroup(ShapeGroup? parent)
    {
      return base.ToShapeGroup(parent)
        .WithConcepts(Tuplet)
        .WithShapes(Accidentals)
        .WithShapes(DebugLines)
        .WithShapes(NoteGlyphEngraving);
    }
  }

  internal class PageEngraving : ConceptEngraving
  {
    public override EngravingStyle Style => EngravingStyle.Page;
    public override ZSize Size => PageSize;
    public override uint? StaffIdx => null;
    protected override string ChildId => PageIdx.ToString();

    public List<PageRowEngraving> Rows { get; set; } = new List<PageRowEngraving>();
    public TextEngraving? TitleEngraving { get; private set; }
    public TextEngraving? SubtitleEngraving { get; private set; }
    public TextEngraving? ComposerEngraving { get; private set; }
    public TextEngraving? LyricistEngraving { get; private set; }
    public List<TextEngraving> DebugText { get; private set; } = new List<TextEngraving>();
    public LineEngraving? WatermarkRule { get; private set; }
    public List<TextEngraving> FooterEngravings { get; } = new List<TextEngraving>();
    public List<TextEngraving> RightsEngravings { get; } = new List<TextEngraving>();
    public int PageIdx { get; set; }
    public ZSize PageSize { get; set; }
    public float Margins { get; set; }
    /// <summary>
    /// The next row hangs below the last row's Y, or below TopY when the page has no rows yet.
    /// </summary>
    public float AtY => Rows.Any() ? Rows.Last().Position.Y : TopY;
    public EngravingOptions? Options { get; set; }
    /// <summary>
    /// Subtracts two margins when a header exists, otherwise one, and the header height; for
    /// example height 1000, margins 50 and header 200 gives 1000 - 100 - 200 = 700.
    /// </summary>
    private float TopY => Size.Height - Margins * (HasHeader ? 2 : 1) - _headerHeight;
    private bool HasHeader => TitleEngraving != null || SubtitleEngraving != null || ComposerEngraving != null || LyricistEngraving != null;

    /// <summary>
    /// Rows must stay above one staff line over the footer top, and never below the margin. Options
    /// must be set.
    /// </summary>
    internal float BottomY => Math.Max(Margins, _footerTop + Options!.StaffLineHeight);

    internal override ShapeGroup ToShapeGroup(ShapeGroup? parent)
    {
      return base.ToShapeGroup(parent)
        .WithConcepts(Rows)
        .WithShapes(TitleEngraving)
        .WithShapes(SubtitleEngraving)
        .WithShapes(ComposerEngraving)
        .WithShapes(LyricistEngraving)
        .WithShapes(DebugText)
        .WithShapes(WatermarkRule)
        .WithShapes(FooterEngravings)
        .WithShapes(RightsEngravings);
    }

    /// <summary>
    /// Lays the header out from the top margin downward. Each item lowers the cursor by its height,
    /// its font descent and a scaled gap; composer (right-aligned) and lyricist (left-aligned)
    /// share one line, and the taller of the two is used. Call this before AddRow, because TopY and
    /// AtY depend on the header height it stores.
    /// </summary>
    internal void AddTitle(string title = null, string subtitle = null, string composer = null, string lyricist = null)
    {
      var center = PageSize!.Width / 2f;
      var at = Size.Height - Margins;

      if (!string.IsNullOrWhiteSpace(title))
      {
        TitleEngraving = new TextEngraving(_engraver, title, new ZPoint(center, at), EngravingStyle.Title, EngravingFontFace.Bold, 300 * Options!.Scale, Anchor.Top, 0, 0);
        at -= TitleEngraving.Size.Height + Options.GetFontMetrics(EngravingFontFace.Bold).MeasureDescent(title, TitleEngraving.FontSize) + 40 * Options.Scale;
      }

      if (!string.IsNullOrWhiteSpace(subtitle))
      {
        SubtitleEngraving = new TextEngraving(_engraver, subtitle, new ZPoint(center, at), EngravingStyle.Subtitle, EngravingFontFace.Regular, 180 * Options!.Scale, Anchor.Top, 0, 0);
        at -= SubtitleEngraving.Size.Height + Options.GetFontMetrics(EngravingFontFace.Regular).MeasureDescent(subtitle, SubtitleEngraving.FontSize) + 10 * Options.Scale;
      }

      var headerFontSize = 150 * Options!.Scale;
      var headerHeight = 0f;
      if (!string.IsNullOrWhiteSpace(composer))
      {
        ComposerEngraving = new TextEngraving(_engraver, composer, new ZPoint(PageSize!.Width - Margins, at), EngravingStyle.Subtitle, EngravingFontFace.Regular, headerFontSize, Anchor.Top | Anchor.Right, 0, 0);
        headerHeight = ComposerEngraving.Size.Height;
      }
      if (!string.IsNullOrWhiteSpace(lyricist))
      {
        LyricistEngraving = new TextEngraving(_engraver, lyricist, new ZPoint(Margins, at), EngravingStyle.Subtitle, EngravingFontFace.Regular, headerFontSize, Anchor.Top | Anchor.Left, 0, 0);
        headerHeight = Math.Max(headerHeight, LyricistEngraving.Size.Height);
      }
      if (headerHeight > 0) at -= headerHeight + 40 * Options.Scale;
      // The header height is the space used below the top margin; for example height 1000, margin
      // 50 and a final cursor of 700 give 250.
      _headerHeight = Size.Height - Margins - at;
    }

    // Adds the song's copyright / license boilerplate along the bottom
    // margin, stacking above the watermark footer. Each non-blank line
    // of the rights text is wrapped and engraved as its own lines.
    internal void AddRights(string rights)
    {
      // With blank rights text the footer top is left as the watermark set it.
      if (string.IsNullOrWhiteSpace(rights))
        return;

      var fontSize = 90 * Options!.Scale;
      // The rights block starts 1.5 staff lines above the watermark footer top, or above 0.4 of a
      // margin when that is higher.
      var bottomLine = Math.Max(_footerTop, Margins * 0.4f) + Options.StaffLineHeight * 1.5f;
      var metrics = Options.GetFontMetrics(EngravingFontFace.Regular);
      var maxWidth = PageSize!.Width - Margins * 2;

      // Word-wrap each source line to the page's content width, so
      // long paragraphs don't clip. Blank lines collapse out.
      List<string> lines = new List<string>();
      // A word joins the current line only while the measured width stays within maxWidth. A
      // single word wider than the page still gets its own line, because the break is taken only
      // when the line already has text.
      foreach (var srcLine in rights.Split('\n').Where(l => !string.IsNullOrWhiteSpace(l)))
      {
        var words = srcLine.Trim().Split(' ');
        var current = "";
        foreach (var word in words)
        {
          var candidate = current.Length == 0 ? word : current + " " + word;
          if (current.Length > 0 && metrics.MeasureText(candidate, fontSize).Width > maxWidth)
          {
            lines.Add(current);
            current = word;
          }
          else
          {
            current = candidate;
          }
        }
        if (current.Length > 0) lines.Add(current);
      }

      // Build bottom-up so line spacing stays consistent regardless
      // of how many lines wrapped.
      foreach (var line in lines.Reverse<string>())
      {
        // Each line is centred horizontally and bottom-anchored. Then the cursor rises by the
        // line's height plus a fifth of a staff line.
        var engraving = new TextEngraving(_engraver, line.Trim(), new ZPoint(PageSize.Width / 2, bottomLine), EngravingStyle.OtherAnnotation, EngravingFontFace.Regular, fontSize, Anchor.Bottom, BeatNumber, 0);
        RightsEngravings.Add(engraving);
        bottomLine += engraving.Size.Height + Options.StaffLineHeight * 0.2f;
      }
      // The top of the rights block becomes the new footer top, so BottomY keeps rows clear of it.
      _footerTop = bottomLine;
    }

    /// <summary>
    /// The page spans from the earliest row start to the latest row end. This needs at least one
    /// row, since LINQ Max and Min throw on an empty sequence.
    /// </summary>
    internal void SetFinished()
    {
      BeatDuration = Rows.Max<PageRowEngraving, long>(r => r.GetBeatEndNumber())
        - Rows.Min(r => r.BeatNumber);
    }

    /// <summary>
    /// Sizes the page as a single strip around one row, lifting the row
    /// above the rights text when there is any.
    /// </summary>
    /// <param name="row">the row shown in the strip</param>
    /// <returns>size needed to show the strip.</returns>
    internal ZSize FinishStrip(PageRowEngraving row)
    {
      // for lead sheets and such just crop to the growing length.
      // Put top row at 0.
      row.Position.Y = 0;
      if (!RightsEngravings.Any())
        return PageSize = row.Size;

      // there's a footer. Find scope of the music above that.
      float musicBottom = float.MaxValue, musicTop = float.MinValue;
      // Walks the shape tree recursively, adding up parent Y offsets. Min and Max against zero
      // handle negative heights, text bounds are lowered by the font descent, and lines and paths
      // are widened by half their stroke thickness.
      void extend(ShapeGroup group, float parentY)
      {
        var y = parentY + group.Position.Y;
        foreach (var s in group.Shapes)
        {
          var b = y + s.Position.Y + Math.Min(0, s.Size.Height);
          var t = y + s.Position.Y + Math.Max(0, s.Size.Height);
          if (s is TextEngraving text)
          {
            var d = Options.GetFontMetrics(text.FontFace).MeasureDescent(text.Text, text.FontSize);
            b -= d;
            t -= d;
          }
          else if (s is LineEngraving || s is PathEngraving)
          {
            var margin = EngravingStyles.ToLineThickness(s.Style) * Options!.Scale / 2;
            b -= margin;
            t += margin;
          }
          musicBottom = Math.Min(musicBottom, b);
          musicTop = Math.Max(musicTop, t);
        }

        foreach (var child in group.Children)
          extend(child, y);
      }
      extend(row.ToShapeGroup(null), 0);

      // Move the rights text so its lowest line sits one staff line
      // above the bottom, then lift the music clear of it.
      var metrics = Options!.GetFontMetrics(EngravingFontFace.Regular);
      float rightsTop(TextEngraving t) => t.Position.Y - metrics.MeasureDescent(t.Text, t.FontSize);
      float rightsBottom(TextEngraving t) => t.Position.Y - metrics.MeasureDescent(t.Text, t.FontSize) + t.Size.Height;
      // Shifts every rights line so the lowest one sits at one staff line; rightsTopMost is then
      // the highest line's top after that shift.
      var delta = Options.StaffLineHeight - RightsEngravings.Min(rightsTop);
      var rightsTopMost = RightsEngravings.Max(rightsBottom) + delta;
      foreach (var line in RightsEngravings)
        line.Position.Y += delta;

      // Lifts the row just enough that the lowest music sits one staff line above the rights text;
      // the value is zero when the music is already clear.
      var neededBottomMargin = Math.Max(0, rightsTopMost + Options.StaffLineHeight - musicBottom);
      row.Position.Y = neededBottomMargin;

      // Set size width > music width
      return PageSize = new ZSize(Math.Max(row.Size.Width, FooterRight), Math.Max(row.Size.Height + neededBottomMargin, musicTop + neededBottomMargin));
    }

    // Rightmost extent of the rights engravings, so the page is wide
    // enough to hold them.
    internal float FooterRight => RightsEngravings.Any()
      ? RightsEngravings.Max(t => t.Position.X + t.Size.Width)
      : 0;

    /// <summary>
    /// Spreads the space between the last row and BottomY evenly over the gaps, capped at four
    /// staff lines each, and lowers row r by r gaps. For example AtY 300, BottomY 100 and five rows
    /// give 50 per gap unless the cap is smaller; the first row does not move.
    /// </summary>
    internal void SpaceRows()
    {
      var spaceDelta = AtY - BottomY;
      if (spaceDelta <= 0)
        return;

      // Distribute extra page-bottom room as inter-row spacing, capped at four staff lines per row.
      var delta = Math.Min(spaceDelta / (Rows.Count - 1), Options!.StaffLineHeight * 4);
      for (var r = 1; r < Rows.Count; r++)
        Rows[r].Position.Y -= r * delta;
      SetFinished();
    }

    /// <summary>
    /// The new row's number is its index, and the row sits directly below the current AtY.
    /// </summary>
    internal PageRowEngraving AddRow(MeasureRow measureRow)
    {
      var pageRow = new PageRowEngraving(_engraver, this, Rows.Count, AtY, measureRow);
      Rows.Add(pageRow);
      return pageRow;
    }

    /// <summary>
    /// Pages ignore onset constraints. The watermark is added here, so _footerTop is set before any
    /// AddRights call.
    /// </summary>
    public PageEngraving(ScoreEngraver engraver, int num)
    {
      _engraver = engraver;
      Context = engraver.Context;
      Options = engraver.Options;
      PageSize = Options!.PageSize;

      PageIdx = num;
      Margins = Options.PageMargins;
      ConstrainOnset = false;

      if (Options.Flags.HasFlag(EngravingFlags.Watermark))
        AddWatermark();
    }

    private void AddWatermark()
    {
      // Both labels share the baseline at 0.4 of a margin, with a font size derived from the page
      // dimensions.
      var fontSize = PdfFooter.EngravingFontSize(PageSize.Width, PageSize.Height);
      var line = Margins * 0.4f;
      var metrics = Options.GetFontMetrics(EngravingFontFace.Regular);
      const string BRAND_NAME = "scorebrand.example";
      var brandWidth = metrics.MeasureText(BRAND_NAME, fontSize).Width;

      // Reserve space for the right anchor, plus a gap, then see
      // what the title can have on the left without crashing into
      // the brand mark.
      var titleBudget = PageSize.Width - Margins * 2 - brandWidth - Options.StaffLineHeight;
      // The left label gets the width left after both margins, the brand text and one staff line
      // of gap. Fit trims it to that budget using the measured width, and an empty result skips
      // the label.
      var leftLabelText = PdfFooter.Fit(PdfFooter.LeftLabel(_engraver.Score.Title, PageIdx + 1), titleBudget, text => metrics.MeasureText(text, fontSize).Width);

      var leftHeight = 0f;
      if (leftLabelText.Length > 0)
      {
        var leftLabel = new TextEngraving(_engraver, leftLabelText, new ZPoint(Margins, line), EngravingStyle.OtherAnnotation, EngravingFontFace.Regular, fontSize, Anchor.Bottom | Anchor.Left, BeatNumber, 0);
        FooterEngravings.Add(leftLabel);
        leftHeight = leftLabel.Size.Height;
      }

      FooterEngravings.Add(new TextEngraving(_engraver, BRAND_NAME, new ZPoint(PageSize.Width - Margins, line), EngravingStyle.OtherAnnotation, EngravingFontFace.Regular, fontSize, Anchor.Bottom | Anchor.Right, BeatNumber, 0)
      {
        Link = PdfFooter.LinkFor(_engraver.Score.Slug)
      });

      // The footer top is the taller of the two labels above the shared baseline.
      _footerTop = line + Math.Max(leftHeight, metrics.MeasureText(BRAND_NAME, fontSize).Height);
    }

    private float _headerHeight;
    private float _footerTop;
    private readonly ScoreEngraver _engraver;
  }

  internal class PageRowEngraving : ConceptEngraving
  {
    public override EngravingStyle Style => EngravingStyle.Row;
    public override ZSize Size => RowSize;
    public override uint? StaffIdx => null;
    protected override string ChildId => RowNumber.ToString();
    public int RowNumber { get; set; }
    public ZSize RowSize { get; set; }
    public EngravingOptions? Options { get; set; }
    public float Indent { get; set; }
    public MeasureRow Row { get; }
    public LineEngraving Line { get; private set; }

    internal override ShapeGroup ToShapeGroup(ShapeGroup? parent)
    {
      return base.ToShapeGroup(parent)
        .WithShapes(Line)
        .WithShapes(DebugLines)
        .WithConcepts(ScoreParts);
    }

    public List<ScorePartEngraving> ScoreParts { get; } = new List<ScorePartEngraving>();
    public List<LineEngraving> DebugLines { get; } = new List<LineEngraving>();

    /// <summary>
    /// Builds one row on a page. Its width fills the page between the margins when line breaks are
    /// drawn, and otherwise matches the measure row.
    /// </summary>
    public PageRowEngraving(ScoreEngraver engraver, PageEngraving page, int rowNum, float atY, MeasureRow row)
    {
      Context = page.Context;
      RowNumber = rowNum;
      ConstrainOnset = false;
      Options = page.Options;
      // When line breaks are rendered the row always fills the page width between the margins.
      RowSize = new ZSize(Options.HasLineBreaks ? page.PageSize.Width - page.Margins * 2 : row.Width, row.Height);
      // Places the row at the left margin with its top edge at atY.
      Position = new ZPoint(page.Margins, atY - row.Height);
      Indent = row.Indent;
      BeatNumber = row.BeatNumber;
      BeatDuration = row.BeatDuration;
      Row = row;
      // A row must span a positive number of beats.
      if (BeatDuration <= 0)
        throw new System.ArgumentNullException(nameof(BeatDuration));

      // The row-level connector runs from the first score part's staves
      // to the last score part's staves.
      Line = new LineEngraving(Context, "connect", new ZPoint(Indent, row.ScorePartFrames.First().StavesBottom), new ZPoint(Indent, RowSize.Height - (row.ScorePartFrames.Last().Height - row.ScorePartFrames.Last().StavesTop)), EngravingStyle.MeasureLight, BeatNumber, 0);
      foreach (var scorePart in row.ScorePartFrames)
      {
        // One score part engraving is created per frame, in frame order.
        ScoreParts.Add(new ScorePartEngraving(engraver, this, scorePart));
      }

      // For debugging: draw a line along the bottom and the top of the row.
      if (engraver.Options.Debug)
      {
        // The debug lines mark the row's top at row.Height and its bottom at zero, across the full
        // row width.
        DebugLines.Add(new LineEngraving(Context, "debug1",
          new ZPoint(0, row.Height), new ZPoint(RowSize.Width, row.Height), EngravingStyle.Debug2,
          BeatNumber, 0));

        DebugLines.Add(new LineEngraving(Context, "debug2",
          new ZPoint(0, 0), new ZPoint(RowSize.Width, 0), EngravingStyle.Debug2,
          BeatNumber, 0));
      }
    }
  }
}
