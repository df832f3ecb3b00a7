/*
 * Models the MusicXML rfz element; the class adds no members to MXml.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class Rfz : MXml {
    }
}
