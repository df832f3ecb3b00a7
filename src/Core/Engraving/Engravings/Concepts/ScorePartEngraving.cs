using System.Collections.Generic;
using Veldetro.Core.Engraving.Engravings.Outline;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Engraving.Engravings.Utils;
using IZ.Core.Utils.Drawing;
using Instrument = Veldetro.Core.Songs.InstrumentType;
namespace Veldetro.Core.Engraving.Engravings.Concepts
{
  /// <summary>
  /// ScorePartEngraving is a vertical slice of an EngravedPage
  /// containing paths to draw the staff lines and brackets,
  /// and a collection of EngravedStaves, one for each piece
  /// of sheet music to show for each instrument.
  ///
  /// Some instruments require multiple staves to show
  /// different vocal parts or hand positions for piano.
  /// </summary>
  internal class ScorePartEngraving : ConceptEngraving
  {
    public override EngravingStyle Style => EngravingStyle.Part;
    public override ZSize Size => ScorePartSize;
    public ZSize ScorePartSize { get; set; } = new ZSize(0, 0);

    public override uint? StaffIdx { get; }

    public EngravingOptions Options { get; set; }

    public List<StaffEngraving> Staves { get; } = new List<StaffEngraving>();

    public List<LineEngraving> DebugLines { get; } = new List<LineEngraving>();

    public ScorePart ScorePart { get; }

    public PathEngraving Bracket { get; set; }

    public TextEngraving PartName { get; set; }

    /// <summary>
    /// Returns null for voice parts and for blank names. Null means no name label is drawn.
    /// </summary>
    internal static string DisplayName(ScorePart part)
    {

      if(part.Instrument != Instrument.Voice && !string.IsNullOrWhiteSpace(part.Name))
      {
        return part.Name;
      }

      return null;
    }

    public ScorePartEngraving(ScoreEngraver engraver, PageRowEngraving row, ScorePartFrame partFrame)
    {

      Context = row.Context;
      Options = row.Options;
      ScorePart = partFrame.ScorePart;
      ScorePartSize.Height = partFrame.Height;
      BeatNumber = row.BeatNumber;
      BeatDuration = row.BeatDuration;
      ConstrainOnset = false;



      // If there are multiple staves, we'll show a bracket around them,
      // some that extends above and below the staffframes.
      var bracketHeight = partFrame.StavesTop - partFrame.StavesBottom;
      if(partFrame.StaffFrames.Count > 1 && ScorePart.Instrument != Instrument.Voice)
      {
        // The bracket sits left of the row indent, so its right edge touches the indent. It spans
        // from the lowest to the highest staff.
        Bracket = PathEngraving.CurlyBracket(Context, bracketHeight, BeatNumber);
        Bracket.Position = new ZPoint(
            row.Indent - Bracket.Size.Width,
            partFrame.StavesBottom);
      }
      else if(partFrame.StaffFrames.Count > 1)
      {
        bracketHeight += Options.MeasureHeightAboveBelow;
        Bracket = PathEngraving.SquareBracket(Context, bracketHeight, BeatNumber);
        Bracket.Position = new ZPoint(
            row.Indent - Bracket.Size.Width / 2,
            partFrame.StavesBottom - (Options.MeasureHeightAboveBelow / 2));
      }


      // Display names of staves on the first measure of the score
      if(row.Row.Index == 0 && Options.HasLineBreaks)
      {
        var displayName = DisplayName(ScorePart);
        if(displayName != null)
        {
          var fontSize = Options.WordsFontSize;
          // The name ends left of the bracket, with a gap of half a staff line. With indent 40,
          // bracket width 8 and line height 10, x = 40 - 8 - 5 = 27.
          var x = row.Indent - (Bracket?.Size.Width ?? 0) - (Options.StaffLineHeight * .50F);

          var textHeight = Options.GetFontMetrics(EngravingFontFace.Regular)
              .MeasureText(displayName, fontSize).Height;

          // The label is placed against the middle of the staves. With bottom 0, top 40 and text
          // height 10, y = (0 + 40 - 10) / 2 = 15.
          var y = (partFrame.StavesBottom + partFrame.StavesTop - textHeight) / 2;
          PartName = new TextEngraving(engraver,
              displayName, new ZPoint(x, y),
              EngravingStyle.Words, EngravingFontFace.Regular,
              fontSize, Anchor.Bottom | Anchor.Right, BeatNumber, 0);
        }
      }
      ScorePartId = partFrame.ScorePart.Id;

      Position = new ZPoint(0, partFrame.YPosition);

      // Typically, a score part shows a charts for every player with that instrument
      // However, if only one staff idx is engraved, only show one StavePart
      var player = Options.StaffIdx != null
          ? 1
          : partFrame.StaffFrames.Count;

      // A score part may have one or more staves based on the instrument
      // i.e. - a vocal part might have 3 staves:
      // one for treble clef, bass clef, and the lyrics
      foreach(var staffFrame in partFrame.StaffFrames)
      {
        Staves.Add(new StaffEngraving(engraver, this, player, staffFrame));
      }

      if(engraver.Options.Debug)
      {
        var maxX = 10000;
        DebugLines.Add(new LineEngraving(Context, "debug1",
            new ZPoint(0, partFrame.Height),
            new ZPoint(maxX, partFrame.Height),
            EngravingStyle.Debug3, BeatNumber));
      }

    }

    /// <summary>
    /// The child id is the score part id, so the same part keeps the same id on every row and page.
    /// </summary>
    protected override string ChildId => ScorePartId.ToString();

    public string ScorePartId { get; set; }

    internal override ShapeGroup ToShapeGroup(ShapeGroup parent)
    {
      // Staves come first, then debug lines, then the bracket and the name. Bracket and name can
      // be null when they are not shown.
      return base.ToShapeGroup(parent).WithConcepts(Staves).WithShapes(DebugLines).WithShapes(new[] { Bracket }).WithShapes(new[] { PartName });
    }
  }
}
