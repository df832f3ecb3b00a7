/*
 * Models the MusicXML virtual-name element. Its text content is held unchanged in the string
 * Value, which is null until set.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <virtual-name>

    public class VirtualName : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
    #endregion
}
