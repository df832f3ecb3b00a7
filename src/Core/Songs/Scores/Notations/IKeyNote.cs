using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores.Notations
{
    /// <summary>
    /// A note as written: letter, octave, accidental and head.
    /// </summary>
    public interface IKeyNote : INoteLetterOctave, INote
    {
        AccidentalSymbol Accidental { get; }
        NoteHead NoteHead { get; }
    }
}
