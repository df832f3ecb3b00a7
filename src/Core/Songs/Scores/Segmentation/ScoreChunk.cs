/*
 * A persisted chunk of a score segment: a run of marks tied to a skill pattern, also exposed as a
 * playable item. Marks are attached through AssignMarks or AssignParents, which point each mark's
 * ChunkId back at this chunk. Subdivide splits a long chunk by measure into a second chunk
 * obtained from the segment. Before saving, the playable index is computed from a signature of the
 * ordered marks if it is still unset, and PlayableId is then built from that index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Serilog;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores.Segmentation
{
  [ApiDocs("Each chunk maps to a pattern (MelodicPattern or SkillPattern)")]
  [Table("ScoreChunks")]
  [ApiIndex(nameof(PlayableIndex))]
  public class
    ScoreChunk : ModelId, IAutoUpdate, IAmPlayable, IBeatSpan, IBeatNumber, IBeatDuration, IConstrainedBeatSpan
  {
    [Key]
    [MaxLength(255)]
    public override string Id { get; set; }

    [NotMapped]
    [OutputIgnore]
    public uint ChunkIdx { get; set; }

    [ApiDocs("A technique like arpeggio, etc. if applicable")]
    [MaxLength(128)]
    [ForeignKey(nameof(Pattern))]
    public string PatternId { get; set; }

    public SkillPattern Pattern { get; set; }
    public long BeatNumber { get; set; }
    public long BeatDuration { get; set; }

    public ushort? IntroVoice { get; set; }

    /// <summary>
    /// Voice 1 is used when no intro voice is stored; IntroMarks filters on this value and builds a
    /// new list on each read.
    /// </summary>
    [NotMapped]
    public ushort MelodyIntroVoice => IntroVoice ?? 1;

    [NotMapped]
    public List<Mark> IntroMarks =>
      Marks.Where(m => m.Voice == MelodyIntroVoice).ToList();

    [ApiDocs("A contiguous set of marks within the staff")]
    [System.Text.Json.Serialization.JsonIgnore]
    [ApiParent(nameof(Mark.Chunk), null, ApiDeleteBehavior.Cascade)]
    public List<Mark> Marks { get; set; } = new();

    [OutputIgnore] public ChunkFlags Flags { get; set; }

    /// <summary>
    /// Raw numeric view of Flags; both directions are plain casts, so any bits set here land in
    /// Flags unchanged.
    /// </summary>
    [NotMapped]
    public ulong FlagVal
    {
      get => (ulong) Flags;
      set => Flags = (ChunkFlags) value;
    }

    public int NoteCount
    {
      get
      {
        if (Marks.Any())
          return Marks.Sum(m => m.Notes.Count);
        return 0;
      }
    }

    public MeasureRange GetMeasureRange()
    {
      return new MeasureRange(
        Marks.Min(m => m.MeasureId),
        Marks.Max(m => m.MeasureId));
    }

    [MaxLength(128)]
    [ForeignKey(nameof(Segment))]
    public string SegmentId { get; set; }

    public ScoreSegment Segment { get; set; }

    internal ChordMarks ChordMarks { get; set; }

    /// <summary>
    /// Moves everything after the first two measures into another chunk when the marks span at
    /// least four distinct measures; otherwise it only re-points the marks to this chunk and
    /// returns null. Example: marks in measures 3, 4, 5 and 6 give a cutoff of 4, so measures 3 and
    /// 4 stay here and measures 5 and 6 move to the returned chunk.
    /// </summary>
    internal ScoreChunk Subdivide()
    {
      if (!Marks.Any())
        return null;
      if (Marks.Select(m => m.MeasureId).Distinct().Count() < 4)
      {
        AssignMarks();
        return null;
      }

      var measureCutoff = Marks.Min(m => m.MeasureId) + 1;
      var m0 = Marks.Where(m => m.MeasureId <= measureCutoff).ToList();
      var m1 = Marks.Where(m => m.MeasureId > measureCutoff).ToList();
      if (!m1.Any())
      {
        AssignMarks();
        return null;
      }

      // Read while BeatDuration still holds the full span, so the new chunk can run to the
      // original end.
      var beatEnd = this.GetBeatEndNumber();
      // The new chunk starts at the earliest beat of the moved marks, and this chunk then shrinks
      // to end exactly where that chunk starts, so the two spans meet without a gap.
      var c1 = Segment.EnsureChunk(m1.Min(m => m.BeatNumber));
      c1.Pattern = Pattern;
      c1.BeatDuration = beatEnd - c1.BeatNumber;
      c1.AssignMarks(m1);
      BeatDuration = c1.BeatNumber - BeatNumber;
      AssignMarks(m0);
      return c1;
    }

    /// <summary>
    /// With no list, only fixes each mark's ChunkId and Chunk back-reference. With a list, it
    /// optionally clears first, adds marks not already present and keeps Marks ordered by beat.
    /// </summary>
    private void AssignMarks(List<Mark> marks = null, bool clear = true)
    {
      if (marks is not null)
      {
        if (clear)
          Marks.Clear();
        foreach (var m in marks)
        {
          if (!Marks.Contains(m))
            Marks.Add(m);
        }

        Marks.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
      }

      foreach (var m in Marks)
      {
        if (string.IsNullOrWhiteSpace(m.ChunkId) || m.ChunkId != Id)
        {
          m.ChunkId = Id;
          m.Chunk = this;
        }
      }
    }

    /// <summary>
    /// Merges without clearing, so existing marks stay and marks already present are skipped.
    /// </summary>
    public void AddMarks(params Mark[] marks)
    {
      AssignMarks(marks.ToList(), false);
    }

    #region [== Playable ==]

    public long PlayableIndex { get; set; }

    [System.Text.Json.Serialization.JsonIgnore]
    public ScorePart PracticeScorePart => Segment.ScorePart;
    [System.Text.Json.Serialization.JsonIgnore]
    public string PlayableHeading => "a short melody";
    /// <summary>
    /// Built from PlayableIndex, so it changes whenever the index is recomputed.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public string PlayableId =>
      PlayableIdentifier.GetPlayableUuid(Segment.ScorePartScoreId,
        Segment.ScorePartId, PlayableIndex);
    [System.Text.Json.Serialization.JsonIgnore]
    public int ChunkCount => 1;
    [System.Text.Json.Serialization.JsonIgnore]
    public MeasureRange MeasureRange =>
      new(Marks.Min(m => m.MeasureId), Marks.Max(m => m.MeasureId));
    [System.Text.Json.Serialization.JsonIgnore]
    public short Popularity => 10_000;
    [System.Text.Json.Serialization.JsonIgnore]
    public short Difficulty => 0;
    [System.Text.Json.Serialization.JsonIgnore]
    [NotMapped]
    public List<KeySignature> PracticeKeySignatures =>
      Segment.ScorePart.GetKeySignatures(this.GetBeatRange());

    /// <summary>
    /// Runs before saving with force off, so an index that is already set is kept even if the marks
    /// have changed since.
    /// </summary>
    public void OnSavingData(DataState state)
    {
      AssignPlayableHash(false);
    }

    /// <summary>
    /// Returns false and leaves the index alone when there are no marks. A PlayableIndex of 0
    /// counts as unassigned and is filled from the mark signature.
    /// </summary>
    internal bool AssignPlayableHash(bool force = false)
    {
      if (!Marks.Any())
        return false;
      if (!force && PlayableIndex != 0)
        return true;
      PlayableIndex = GetPlayableHash();
      return true;
    }

    /// <summary>
    /// Writes the mark count, then each mark in a fixed order of beat, staff, voice and measure, so
    /// the same marks held in a different list order produce the same signature.
    /// </summary>
    internal void WriteSignature(ref PlayableSignatureWriter writer)
    {
      writer.Add(Marks.Count);
      foreach (var mark in SignatureMarks())
        mark.WriteSignature(ref writer);
    }

    private IEnumerable<Mark> SignatureMarks()
    {
      return Marks.OrderBy(m => m.BeatNumber)
        .ThenBy(m => m.MeasureStaffId)
        .ThenBy(m => m.Voice)
        .ThenBy(m => m.MeasureId);
    }

    /// <summary>
    /// The hashed form and the captured-text form in GetStructuralKey come from the same
    /// WriteSignature pass; only the writer's creation options differ.
    /// </summary>
    internal uint GetPlayableHash()
    {
      var ksb = PlayableSignatureWriter.Create();
      WriteSignature(ref ksb);
      return ksb.Value;
    }

    internal string GetStructuralKey()
    {
      var ksb = PlayableSignatureWriter.Create(capture: true);
      WriteSignature(ref ksb);
      return ksb.Text;
    }

    #endregion

    #region [== Session ==]

    /// <summary>
    /// Rebuilds Marks from the full list by matching each mark's ChunkId to Id; marks with a null
    /// ChunkId never match.
    /// </summary>
    internal void AssignParents(List<Mark> allMarks)
    {
      Marks.Clear();
      Marks.AddRange(allMarks.Where(m => m.ChunkId?.Equals(Id) ?? false)
        .ToArray());
      if (!Marks.Any())
      {
        ZContexts.Warning(Log, "[CHUNK] didn't find any marks for {id} among {cnt}", this,
          allMarks.Count);
      }
    }

    /// <summary>
    /// Checks both conditions and logs each failure separately rather than stopping at the first
    /// one.
    /// </summary>
    internal bool Validate()
    {
      var valid = true;
      if (!Marks.Any())
      {
        ZContexts.Warning(Log, "[VLD] chunk {id} has no marks", Id);
        valid = false;
      }

      if (BeatDuration <= 0)
      {
        ZContexts.Warning(Log, "[VLD] no beats {c}", Id);
        valid = false;
      }

      return valid;
    }

    public override string ToString()
    {
      return $"<Chunk {this.GetBeatRange()} {BeatDuration} {Id} />";
    }

    [NotMapped] public bool ConstrainOnset => false;

    #endregion
  }
}
