namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;

    /// <summary>
    /// The concert-score element indicates that concert pitches are used in the score.
    /// </summary>
    public class ConcertScore : MXml
    {
    }
}
