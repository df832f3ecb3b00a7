/*
 * Represents the p element by type alone; it declares no content or attribute properties.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class P : MXml
    {
    }
}
