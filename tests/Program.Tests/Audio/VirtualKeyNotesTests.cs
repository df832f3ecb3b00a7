/*
 * Checks VisibleOctaves, which chooses the range of octaves to draw on the virtual keyboard. Its
 * inputs are the piece's lowest and highest notes, the upcoming notes, a window of three octaves
 * and the previous position.
 */
using System.Linq;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Midi.Recording;
using Xunit;

namespace Program.Tests.Audio
{
    public class VirtualKeyNotesTests
    {
        private static NotePitch[] Octaves(params ushort[] octaves) => octaves.Select(o => NotePitch.FromNoteName(NoteName.C, o)).ToArray();

        [Fact]
        public void APieceThatFitsIsDrawnOverItsOwnOctaves()
        {
            Assert.Equal((3, 4), VirtualKeyNotes.VisibleOctaves(Octaves(3, 4), Octaves(4), 3, 0));
        }

        [Fact]
        public void AWidePieceShowsTheWindowWithTheFirstUpcomingNoteThatCoversMostUpcomingNotes()
        {
            // The upcoming octaves 4, 5, 5 and 6 all fit in the window from 4 to 6, which starts
            // at the first of them.
            Assert.Equal((4, 6), VirtualKeyNotes.VisibleOctaves(Octaves(2, 6), Octaves(4, 5, 5, 6), 3, 0));
        }

        [Fact]
        public void WithoutUpcomingNotesAWidePieceKeepsThePreviousWindowInsideTheKeyboard()
        {
            // With nothing upcoming and a previous value of 7, the three-octave window ends at 7,
            // which gives 5 to 7.
            Assert.Equal((5, 7), VirtualKeyNotes.VisibleOctaves(Octaves(1, 7), Octaves(), 3, 7));
        }
    }
}
