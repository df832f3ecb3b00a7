using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Metadata fields that have no element of their own.
    /// </summary>
    public class Miscellaneous : MXml
    {
        [MusicXmlContent("miscellaneous-field")]
        public List<MiscellaneousField> MiscellaneousField { get; set; } = new List<MiscellaneousField>();
    }
}
