using System.Collections.Generic;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    /// <summary>
    /// Seed description of one mark: the notes sounding together, for Duration ticks (128 a
    /// beat), in a voice, with its beams and a clef change if it starts one.
    /// </summary>
    public interface IMarkStub
    {
        List<INoteStub> Notes { get; }
        long Duration { get; set; }
        ushort Voice { get; }
        BeamFlags Beams { get; set; }
        ClefSign? Clef { get; set; }
    }
}
