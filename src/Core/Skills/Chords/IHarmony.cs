/*
 * Harmony as a root chord, a bass chord and a list of alterations.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Skills.Chords {
  public interface IHarmony {
    IChord RootHarmony { get; }

    IChord BassHarmony { get; }

    List<HarmonicAlteration> HarmonicAlterations { get; }
  }
}
