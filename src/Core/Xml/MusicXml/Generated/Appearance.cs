/*
 * Groups five repeatable child elements, each tagged with its element name, into lists.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

// ReSharper disable all
namespace Veldetro.Core.Xml.MusicXml.Generated;

public class Appearance : MXml
{
	/// <summary>
	/// Each list starts empty rather than null, so callers can add or enumerate without a null
	/// check.
	/// </summary>
	[MusicXmlContent(["line-width"])]
	public List<LineWidth> LineWidth { get; set; } = [];

	[MusicXmlContent(["note-size"])]
	public List<NoteSize> NoteSize { get; set; } = [];

	[MusicXmlContent(["distance"])]
	public List<Distance> Distance { get; set; } = [];

	[MusicXmlContent(["glyph"])]
	public List<Glyph> Glyph { get; set; } = [];

	[MusicXmlContent(["other-appearance"])]
	public List<OtherAppearance> OtherAppearance { get; set; } = [];
}
