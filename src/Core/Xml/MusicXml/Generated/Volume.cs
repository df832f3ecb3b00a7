/*
 * Models the MusicXML volume element as a decimal Value. It reads 0 when unset, so unset and zero
 * look the same.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <volume>

    public class Volume : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
    #endregion
}
