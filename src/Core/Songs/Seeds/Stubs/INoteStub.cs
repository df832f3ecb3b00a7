using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    /// <summary>
    /// Seed description of one note, which also stands as a mark of its own and takes a finger
    /// from a fingering pattern.
    /// </summary>
    public interface INoteStub : IMarkStub, INoteLetterOctave, INote, IFingerableNote
    {
        AccidentalSymbol Accidental { get; }
        FingerNumber Fingering { get; }
        BeatFragment BeatFragment { get; }
        long BeatDuration { get; set; }
        ChunkStub Chunk { get; set; }
    }
}
