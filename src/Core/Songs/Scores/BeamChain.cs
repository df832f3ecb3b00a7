using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// Marks of one voice joined by beams within a measure, in beat order.
    /// </summary>
    internal class BeamChain
    {
        public ushort Voice { get; }

        public List<Mark> Marks { get; } = new List<Mark>();

        public BeamChain(ushort voice)
        {
            Voice = voice;
        }

        /// <summary>
        /// The whole chain takes one stem direction, the one most of its notes ask for.
        /// </summary>
        public bool IsStemDown
        {
            get
            {
                var notes = Marks.SelectMany(m => m.Notes).ToList();
                return notes.Count(n => n.Flags.HasFlag(NoteFlag.StemDown)) > notes.Count(n => n.Flags.HasFlag(NoteFlag.StemUp));
            }
        }

        /// <summary>
        /// Only two or more marks make a beam; the chain's marks are linked to it then.
        /// </summary>
        public bool FinalizeChain()
        {
            if (Marks.Count < 2)
                return false;
            foreach (var mark in Marks)
                mark.BeamChain = this;
            return true;
        }
    }
}
