/*
 * Holds an octave element's text content as a signed integer, so values below zero can be stored;
 * an unset instance reads 0.
 */
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

#nullable disable
#pragma warning disable CS1591
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Octave : MXml
    {
        [MusicXmlContent("#text")]
        public int Value { get; set; }
    }
}
#pragma warning restore CS1591
#nullable restore
