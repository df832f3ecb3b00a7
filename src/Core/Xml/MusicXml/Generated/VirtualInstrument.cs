/*
 * Models the MusicXML virtual-instrument element as two child elements, library and name. Both are
 * class references with no initializer, so either reads as null until assigned.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <virtual-instrument>

    public class VirtualInstrument : MXml
    {
        [MusicXmlContent("virtual-library")]
        public VirtualLibrary VirtualLibrary { get; set; }

        [MusicXmlContent("virtual-name")]
        public VirtualName VirtualName { get; set; }
    }
    #endregion
}
