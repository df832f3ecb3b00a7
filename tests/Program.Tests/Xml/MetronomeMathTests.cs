/*
 * Parses metronome XML into the generated Metronome type and checks the pair that GetTempo(120, 1)
 * returns for a dotted beat unit and for a metric modulation.
 */
using Veldetro.Core.Xml;
using Veldetro.Core.Xml.MusicXml.Generated;
using Xunit;

namespace Program.Tests.Xml
{
    public class MetronomeMathTests
    {
        private static Metronome Read(string xml) =>
            (Metronome)Veldetro.Core.Xml.Xml.ParseWithoutDtd(xml).DocumentElement.ToMusicXmlObject(Scores.Context());

        [Fact]
        public void ADottedBeatUnitSetsTheQuartersPerBeat()
        {
            // A dotted quarter is 1.5 quarters, so the result is 60 per minute with 1.5 quarters
            // per beat.
            var metronome = Read("<metronome><beat-unit>quarter</beat-unit><beat-unit-dot/><per-minute>60</per-minute></metronome>");

            Assert.Equal((60.0, 1.5), metronome.GetTempo(120, 1));
        }

        [Fact]
        public void AMetricModulationKeepsTheOldBeatForTheNewNote()
        {
            // Quarter equals dotted quarter: the old quarter beat at 120 is kept for a note of 1.5
            // quarters, and 120 / 1.5 = 80, with 1.0 quarters per beat.
            var metronome = Read("<metronome><metronome-note><metronome-type>quarter</metronome-type></metronome-note>"
                + "<metronome-relation>equals</metronome-relation>"
                + "<metronome-note><metronome-type>quarter</metronome-type><metronome-dot/></metronome-note></metronome>");

            Assert.Equal((80.0, 1.0), metronome.GetTempo(120, 1));
        }
    }
}
