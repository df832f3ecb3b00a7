/*
 * A NotePitch with a fixed frequency, defaulting to A in the middle octave at 440 Hz.
 */
namespace Veldetro.Core.Sounds.Notes
{
    public class TuningNote : NotePitch
    {
        public TuningNote(Octave octave = null, NoteName noteName = NoteName.A, double pitch = 440)
        {
            NoteName = noteName;
            Octave = octave ?? Octave.Middle;
            Pitch = pitch;
        }

        public override double Pitch { get; }
    }
}
