/*
 * Collects the marks of one staff with its clef and turns them into Measure, Mark and Note models.
 * AddToStaff walks the marks in order, advancing a running beat by each mark's duration and
 * opening a new measure once that beat reaches the current measure's end. BeatDuration totals only
 * the marks added through AddMarks, not those given to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs {
  public class StaffStub {
    public List<IMarkStub> Marks { get; }

    public ClefSign Clef { get; }
    public long BeatDuration { get; set; }

    public StaffStub(ClefSign clef, params IMarkStub[] intervals) {
      Marks = intervals.ToList();
      Clef = clef;
    }

    /// <summary>
    /// Only a mark added while the list is empty takes the staff clef, so a staff built with
    /// initial marks gets no clef here.
    /// </summary>
    public void AddMarks(params IMarkStub[] marks) {
      foreach (var mark in marks) {
        if (!Marks.Any()) {
          mark.Clef = Clef;
        }

        Marks.Add(mark);
        BeatDuration += mark.Duration;
      }
    }

    private Measure CreateMeasure(Staff staff,
                                  long beatNum,
                                  SegmentStub segmentStub,
                                  ScorePartStub stub) {
      // The measure id is the current measure count, so ids run 0, 1, 2; only the first measure
      // gets a left bar line.
      var measure = staff.CreateChildModelId<Measure, long>(staff.Measures.Count);
      if (staff.Measures.Count == 0) {
        measure.BarStyleLeft = MeasureBarStyle.Light;
      }

      measure.BarStyleRight = MeasureBarStyle.Light;
      measure.BeatNumber = beatNum;
      staff.Measures.Add(measure);
      return measure;
    }

    public long AddToStaff(Staff staff,
                           ScoreSegment segment,
                           ScorePartStub stub,
                           SegmentStub segmentStub,
                           long beatNum = 0) {
      var measure = CreateMeasure(staff, beatNum, segmentStub, stub);
      for (int i = 0; i < Marks.Count; i++) {
        var stubMark = Marks[i];
        var nextMeasure = measure.BeatNumber + measure.Tempo.MeasureBeatDuration;
        var mark = measure.CreateChildModelId<Mark, long>(beatNum);
        // An unset voice defaults to 1 on staff 0 and to 5 on any other staff.
        mark.Voice = stubMark.Voice > 0 ? stubMark.Voice : (ushort) (staff.Id == 0U ? 1 : 5);
        // Beams come from the mark, or else from its first note that has any.
        mark.Beams = stubMark.Beams ?? stubMark.Notes.FirstOrDefault(n => n.Beams != null)?.Beams;
        mark.Clef = stubMark.Clef == null ? null : new MusicClef(stubMark.Clef.Value, null, 0);
        if (!stubMark.Notes.Any()) {
          // Rest spanning the mark
          var note = mark.CreateChildModelId<Note, long>(0);
          note.BeatDuration = stubMark.Duration;
          note.BeatFragment = BeatFragments.FromMilliBeats(note.BeatDuration, measure.Tempo.Divisions);
          note.Flags |= NoteFlag.Rest;
          var clef = staff.GetClefAtBeat(note.BeatNumber);
          // The rest is placed at the clef's rest octave and middle letter instead of at a pitch.
          note.NoteOctave = ClefSigns.GetStaffRestOctave(clef.Sign);
          note.NoteLetter = ClefSigns.GetStaffMiddleLetter(clef.Sign);
          mark.Notes.Add(note);
        } else {
          foreach (var stubNote in stubMark.Notes) {
            var note = mark.CreateChildModelId<Note, long>(mark.Notes.Count);
            // A note whose own duration is 0 or less takes the mark's duration.
            note.BeatDuration = stubNote.Duration <= 0 ? stubMark.Duration : stubNote.Duration;
            note.BeatFragment = new EngravedNoteLength(note.BeatDuration, measure.Tempo.Divisions).BeatFragment;
            note.NoteLetter = stubNote.NoteLetter;
            note.NoteOctave = stubNote.NoteOctave;
            note.Accidental = stubNote.Accidental;
            note.Fingering = stubNote.Fingering;
            // Stem direction is set only for lengths that have stems, using the clef in force at
            // this mark's beat.
            if (note.BeatFragment.HasStem()) {
              var clef = staff.GetClefAtBeat(beatNum);
              note.Flags |= clef.Sign.IsStemDownByDefault(note) ? NoteFlag.StemDown : NoteFlag.StemUp;
            }

            mark.Notes.Add(note);
          }
        }

        measure.Marks.Add(mark);
        beatNum += mark.BeatDuration;
        if (mark.BeatDuration <= 0) {
          throw new System.ArgumentException($"Mark does not have beat duration {mark}");
        }

        // Stopping before the measure check means the last mark cannot open a trailing empty
        // measure.
        if (i >= Marks.Count - 1) {
          break;
        }

        // For example, with a measure at 0 of length 1024 and marks of 768, the second mark brings
        // the beat to 1536, so the next measure starts at 1536, not at 1024.
        if (beatNum >= nextMeasure) {
          measure = CreateMeasure(staff, beatNum, segmentStub, stub);
        }
      }

      // Returns the end beat of the last measure, which can lie past the end of the last mark.
      return measure.BeatNumber + measure.Tempo.MeasureBeatDuration;
    }
  }
}
