namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    /// A note placed on a staff by letter and octave. Outside a score (a diagram) a note sits at
    /// beat 0 with no octave shift.
    /// </summary>
    public interface INoteLetterOctave
    {
        NoteLetter NoteLetter { get; }
        ushort NoteOctave { get; }
        ushort RenderedOctave => NoteOctave;
        long BeatNumber => 0;
    }
}
