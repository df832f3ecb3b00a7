/*
 * Carries the element's "#text" content as a non-negative whole number.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

// ReSharper disable all
namespace Veldetro.Core.Xml.MusicXml.Generated;

public class ActualNotes : MXml
{
	[MusicXmlContent(["#text"])]
	public uint Value { get; set; }
}
