/*
 * Builds a KeyedChord rooted on D in C major with the Mediant and Dominant flags, and checks that
 * its notes are D, F and A, the third and fifth above D within the key.
 */
using System.Collections.Generic;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Xunit;

namespace Program.Tests.Users
{
    public class KeyedChordTests
    {
        [Fact]
        public void TriadOnTheSecondDegreeOfCMajorIsDMinor()
        {
            var chord = new KeyedChord(NoteProperName.D, ScaleDegree.Mediant | ScaleDegree.Dominant, new KeySignature(NoteProperName.C, SongKeyMode.Major));

            Assert.Equal(new List<NoteProperName> { NoteProperName.D, NoteProperName.F, NoteProperName.A }, chord.Notes);
        }
    }
}
