/*
 * Tests the MusicXML object model. A two-part score is read and its notes, attributes, ties and
 * barlines are checked. It is then written and read again, and the rewritten text must match the
 * first write character for character. The small Book type maps a plain title and repeated page
 * elements, to check that value-typed children are written back as elements and read in again.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Xml;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Generated;
using Xunit;

namespace Program.Tests.Xml
{
    public class MusicXmlDocumentTests
    {
        private class Book : XmlObject
        {
            /// <summary>
            /// Book has no child object types, only value content, so the type map is empty.
            /// </summary>
            protected override Dictionary<string, System.Type> XmlTypes => new Dictionary<string, System.Type>();

            [MusicXmlContent("title")]
            public string Title { get; set; }

            /// <summary>
            /// Repeated page elements collect, in document order, into this list.
            /// </summary>
            [MusicXmlContent("page")]
            public List<int> Pages { get; set; }

            /// <summary>
            /// The text is parsed without a DTD, and the root element is mapped onto a new Book.
            /// </summary>
            public static Book Read(string xml) =>
                CreateFromXmlNode<Book>(Scores.Context(), Veldetro.Core.Xml.Xml.ParseWithoutDtd(xml).DocumentElement);
        }

        [Fact]
        public void ReadsTheElementTreeAndWritesItBack()
        {
            var document = Veldetro.Core.Xml.Xml.ParseWithoutDtd(Scores.TwoParts).ToMusicXmlScore(Scores.Context());

            Assert.Equal("Two Parts", document.Title);
            // Parts are indexed from zero, so the second part, with id P2, is the piano.
            var piano = document.Partwise.Part[1];
            Assert.Equal("P2", piano.Id);
            var notes = piano.Measure[0].Children.OfType<Note>().ToList();
            Assert.Equal(new[] { "G", "D" }, notes.Select(n => n.Pitch.Step.Value));
            // The second note carries a chord marker and a single dot.
            Assert.NotNull(notes[1].Chord);
            Assert.Single(notes[1].Dot);
            var attributes = document.Partwise.Part[0].Measure[0].Children.OfType<Attributes>().Single();
            // One fifth in the key means a single sharp.
            Assert.Equal(1, attributes.Key.Single().Fifths.Value);
            // The beats value is reached through the collapsed node among the time element's
            // children.
            Assert.Equal("3", Xmls.GetCollapsedNode<Beats>(attributes.Time.Single().Children).Value);
            var tied = document.Partwise.Part[0].Measure[0].Children.OfType<Note>().Last();
            // The last note of the first part's first measure starts a tie.
            Assert.Equal("start", tied.Ties.Single().Type);

            var written = document.Partwise.WriteXmlTree("score-partwise").OuterXml;
            var again = Veldetro.Core.Xml.Xml.ParseWithoutDtd(written).ToMusicXmlScore(Scores.Context());
            // A second write must reproduce the first exactly, so reading and writing together
            // lose nothing.
            Assert.Equal(written, again.Partwise.WriteXmlTree("score-partwise").OuterXml);
            // The backward repeat on the second measure's barline survives the round trip.
            Assert.Equal("backward", again.Partwise.Part[0].Measure[1].Children.OfType<Barline>().Single().Repeat.Direction);
        }

        [Fact]
        public void ValueChildrenAreWrittenBackAsElements()
        {
            var book = Book.Read("<book><title>Etudes</title><page>3</page><page>4</page></book>");
            Assert.Equal("Etudes", book.Title);

            var again = Book.Read(book.WriteXmlTree("book").OuterXml);

            Assert.Equal("Etudes", again.Title);
            // The page values come back as the integers 3 and 4, in order.
            Assert.Equal(new[] { 3, 4 }, again.Pages);
        }
    }
}
