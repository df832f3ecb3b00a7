/*
 * Plain transfer shape for a diagram: its text fields, the numeric key signature, and one semitone
 * number per note, with the list starting empty.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Songs.Diagrams
{
    public class DiagramDto
    {
        public string Title { get; set; }
        public string Caption { get; set; }
        public ushort KeySig { get; set; }
        public List<short> Semitones { get; set; } = new List<short>();
    }
}
