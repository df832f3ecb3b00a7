using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    /// <summary>
    /// Seed description of one note, which also stands as a mark of its own.
    /// </summary>
    public interface INoteStub : IMarkStub, INoteLetterOctave, IPitchNote
    {
        AccidentalSymbol Accidental { get; }
        FingerNumber Fingering { get; }
        long BeatDuration { get; set; }
    }
}
