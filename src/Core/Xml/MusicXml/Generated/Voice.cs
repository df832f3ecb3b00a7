/*
 * Models the MusicXML voice element. The text is held as a ushort, so values span 0 to 65535 and
 * read 0 when unset.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <voice>

    public class Voice : MXml
    {
        [MusicXmlContent("#text")]
        public ushort Value { get; set; }
    }
    #endregion
}
