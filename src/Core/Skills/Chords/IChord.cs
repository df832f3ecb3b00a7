/*
 * Extends a chord step with an inversion, a note list and a key signature, and makes chords
 * equatable.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords
{
    public interface IChord : IChordStep, IEquatable<IChord>
    {
        ushort Inversion { get; }
        List<NoteProperName> Notes { get; }
        KeySignature KeySignature { get; }
    }
}
