namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;

    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using Veldetro.Core.Xml.MusicXml.Interfaces;


    /// <summary>
    /// <parent scope="mxml">score-partwise or score-timewise root element</parent>  <previous scope="siblings">movement-title, movement-number elements</previous>  <next scope="siblings">encoding, score, defaults, credit, part-list elements</next>
    /// </summary>
    public class WorkNumber : MXml
    {
        /// <summary>
        /// <see cref="MusicXmlContent"/>.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Creates a new instance of <see cref="WorkNumber"/>.
        /// </summary>
        public WorkNumber() {}
    }
}
