using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Grading.Gradings;

// * One pitch of a song, as a stretch of time a key is pressed for.
public sealed class FallingNote
{
    public FallingNote(NotePitch pitch, long beat, decimal start, decimal end, FallingHand hand, GradedNote grade = null)
    {
        Pitch = pitch;
        // Semitone is worked out once from the pitch, so later changes to the pitch would not
        // update it.
        Semitone = pitch.ToSemitoneNumber();
        Beat = beat;
        Start = start;
        End = end;
        Hand = hand;
        Grade = grade;
    }

    public NotePitch Pitch { get; }
    public short Semitone { get; }
    public long Beat { get; }
    public decimal Start { get; }
    /// <summary>
    /// Only End can change after the note is made, and only from within this assembly.
    /// </summary>
    public decimal End { get; internal set; }
    public FallingHand Hand { get; }
    public GradedNote Grade { get; }
}
