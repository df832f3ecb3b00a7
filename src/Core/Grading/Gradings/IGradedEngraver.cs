/*
 * Engraver that also handles note presses and receives grader lifecycle hooks: session start,
 * attempt start, grade updates, jumps to a beat, attempt finish and grading, goal completion and
 * session end. Session start, attempt start, goal completion and session end return ZTask, while
 * the per-grade and per-attempt result hooks return nothing.
 */
using System.Collections.Generic;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;
using IZ.Core.Utils;
using Score = Veldetro.Core.Songs.Scores.Score;

namespace Veldetro.Core.Grading.Gradings {
  public interface IGradedEngraver : IEngraver, IHandleNotePress {
    /// <summary>
    /// Builds engraving options for the given instrument and voice numbers, starting from
    /// beatStart.
    /// </summary>
    EngravingOptions PlayLayout(InstrumentType instrument, List<ushort> voices, long beatStart);
    void EngraveExtraNote(ZPoint pos);
    ZTask OnSessionBegan(Grader grader);
    ZTask OnAttemptBeginning(Grader grader, GradedAttempt attempt);
    void OnGradeUpdated(Grader grader, IncrementalGrade grade, bool graded);
    void JumpToBeat(long beat);
    void OnAttemptFinished(Grader grader, GradedAttempt attempt);
    void OnAttemptGraded(Grader grader, GradingResult result);
    ZTask OnGoalComplete(Grader grader, GradedAttempt attempt);
    ZTask OnSessionEnded(Grader grader);
  }
}
