/*
 * Top-level engraved score that owns the page list. Pages are appended through AddPage, and staves
 * are reached by walking pages, rows and score parts. The tree becomes shapes either under a
 * parent group or as a new root group.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving.Engravings.Outline;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using IZ.Core.Utils.Drawing;
namespace Veldetro.Core.Engraving.Engravings.Concepts
{


  internal class ScoreEngraving : ConceptEngraving
  {

    public Score Score { get; set; }

    public EngravingOptions Options { get; set; }

    /// <summary>
    /// The list is rebuilt on every read, flattening pages, then rows, then parts. Editing the
    /// returned list does not change the pages.
    /// </summary>
    public List<StaffEngraving> AllStaves => Pages.SelectMany(p => p.Rows).SelectMany(r => r.ScoreParts).SelectMany(r => r.Staves).ToList();

    public override EngravingStyle Style => EngravingStyle.Score;
    public override ZSize Size => ScoreSize;
    public ZSize ScoreSize { get; set; } = new ZSize(0, 0);

    public List<PageEngraving> Pages { get; set; } = new List<PageEngraving>();
    public override uint? StaffIdx { get; }
    protected override string ChildId => "";
    private readonly ScoreEngraver _engraver;

    public ScoreEngraving(ScoreEngraver engraver, Score score)
    {
      _engraver = engraver;
      Context = engraver.Context;
      Score = score;
      BeatDuration = Score.BeatDuration;
      Options = engraver.Options;
    }
    internal override ShapeGroup ToShapeGroup(ShapeGroup parent)
    {
      return base.ToShapeGroup(parent).WithConcepts(Pages);
    }

    public ShapeGroup ToShapes(string attemptId)
    {
      // This is the root group, so it has no parent and covers the beat range computed from this
      // score.
      var group = new ShapeGroup(Context,
          Position, ScoreSize, Style, attemptId,
          StaffIdx, Voice,
          null, SongBeatSpans.GetBeatRange(this),
          null, false);
      group.WithConcepts(Pages);
      return group;
    }

    internal PageEngraving AddPage()
    {
      // The index is the count before adding, so pages are numbered 0, 1, 2 in call order.
      var page = new PageEngraving(_engraver, Pages.Count());
      Pages.Add(page);
      return page;
    }
  }
}
