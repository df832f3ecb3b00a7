/*
 * A chord step given by a root note, an interval and a chord quality, all read-only.
 */
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Diagrams;
using Veldetro.Core.Songs.Scores.Signatures;

using Veldetro.Core.Skills.Techniques;

namespace Veldetro.Core.Skills.Chords {
  public interface IChordStep {
    NoteProperName RootNote { get; }

    MusicInterval Interval { get; }

    ChordQuality Quality { get; }
  }
}
