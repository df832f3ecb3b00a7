namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;

    /// <summary>
    /// The chord element indicates that this note is an additional chord tone with the preceding note.
    /// The duration of this note and the preceding note must be the same when chord is used. Any additional notes in the chord should also use the same duration as the first note in the chord.
    /// In MusicXML 3.0 and subsequent versions, chord notes are not required to immediately follow the preceding note. Instead, a &lt;backup&gt;, &lt;forward&gt;, &lt;voice&gt;, or &lt;staff&gt; element may appear between the chord notes.
    /// </summary>
    public class Chord : MXml
    {
    }
}
