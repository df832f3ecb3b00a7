/*
 * An empty marker element type that maps no attributes and no content.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class TouchingPitch : MXml
    {
    }
}
