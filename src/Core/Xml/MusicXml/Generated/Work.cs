namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;

    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using Veldetro.Core.Xml.MusicXml.Interfaces;


    /// <summary>
    /// Works are optionally identified by number and title. The work type refers to separate opus documents that tie together a collection of  movements.
    /// </summary>
    public class Work : MXml
    {
        /// <summary>
        /// <see cref="MusicXmlContent"/>.
        /// </summary>
        [MusicXmlContent("work-number")]
        public WorkNumber WorkNumber { get; set; }

        /// <summary>
        /// <see cref="MusicXmlContent"/>.
        /// </summary>
        [MusicXmlContent("work-title")]
        public WorkTitle WorkTitle { get; set; }

        /// <summary>
        /// <see cref="MusicXmlContent"/>.
        /// </summary>
        [MusicXmlContent("opus")]
        public OpusReference Opus { get; set; }

        /// <summary>
        /// Creates a new instance of <see cref="Work"/>.
        /// </summary>
        public Work() {}
    }
}
