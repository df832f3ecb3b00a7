/*
 * Models the MusicXML rf element, which carries no data in this class.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class Rf : MXml {
    }
}
