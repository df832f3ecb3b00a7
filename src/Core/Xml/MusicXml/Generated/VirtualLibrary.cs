/*
 * Models the MusicXML virtual-library element. Its text content is kept as an unvalidated string
 * Value that is null until set.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <virtual-library>

    public class VirtualLibrary : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
    #endregion
}
