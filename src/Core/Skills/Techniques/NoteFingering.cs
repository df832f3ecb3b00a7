/*
 * Maps note names to an optional left- and right-hand finger pair, built up by chained WithFingers
 * calls and read back per note through ForNote. Two fingerings are equal when their maps match
 * entry by entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Techniques
{
    /// <summary>
    /// Fixed left- and right-hand fingers per note name; notes without an entry get none.
    /// </summary>
    public class NoteFingering : IFingeringPattern
    {
        private readonly Dictionary<NoteName, Tuple<int?, int?>> _fingers = new Dictionary<NoteName, Tuple<int?, int?>>();

        public NoteFingering WithFingers(NoteProperName note, int? left, int? right)
        {
            // Keyed by note name, so a second call for the same name replaces the earlier pair.
            _fingers[note.ToNoteName()] = new Tuple<int?, int?>(left, right);
            return this;
        }

        public Tuple<int?, int?> ForNote(IFingerableNote note) =>
            _fingers.TryGetValue(note.Note.ToNoteName(), out var fingers) ? fingers : new Tuple<int?, int?>(null, null);

        /// <summary>
        /// The counts must match and every entry here must find an equal pair there. Tuple equality
        /// compares both fingers, so null matches null.
        /// </summary>
        public bool Equals(IFingeringPattern other) =>
            other is NoteFingering fingering && fingering._fingers.Count == _fingers.Count
            && _fingers.All(f => fingering._fingers.TryGetValue(f.Key, out var o) && Equals(o, f.Value));
    }
}
