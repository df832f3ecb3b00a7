/*
 * Carries the "#text" content as a non-nullable decimal, zero until set.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

// ReSharper disable all
namespace Veldetro.Core.Xml.MusicXml.Generated;

public class Alter : MXml
{
	[MusicXmlContent(["#text"])]
	public decimal Value { get; set; }
}
