using IZ.Core.Utils.Drawing;
using Veldetro.Core.Recording;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Grading.Gradings {
  /// <summary>
  /// Lets a handler consume note events before they reach the grader.
  /// </summary>
  public interface IHandleNotePress {
    /// <summary>
    /// Either a note was pressed or released (modeled).
    /// </summary>
    /// <returns>True means the note has been dealt with and shouldn't be reported to the grader</returns>
    bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes);
  }
}
