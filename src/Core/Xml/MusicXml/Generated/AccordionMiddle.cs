/*
 * Holds the element's "#text" content as an unsigned whole number.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

// ReSharper disable all
namespace Veldetro.Core.Xml.MusicXml.Generated;

public class AccordionMiddle : MXml
{
	[MusicXmlContent(["#text"])]
	public uint Value { get; set; }
}
