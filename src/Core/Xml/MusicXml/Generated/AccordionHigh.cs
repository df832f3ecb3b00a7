using Veldetro.Core.Xml.MusicXml.BaseClasses;

// ReSharper disable all
namespace Veldetro.Core.Xml.MusicXml.Generated;

/// <summary>
/// Marker element with no content; whether it is present or null carries the meaning.
/// </summary>
public class AccordionHigh : MXml
{
}
