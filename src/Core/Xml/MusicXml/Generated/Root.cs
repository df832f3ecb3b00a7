/*
 * Models a MusicXML root element as two optional children, RootStep and RootAlter, each starting
 * null.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class Root : MXml {
        [MusicXmlContent("root-step")]
		public RootStep RootStep { get; set; }

        [MusicXmlContent("root-alter")]
		public RootAlter RootAlter { get; set; }
    }
}
