using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

// ReSharper disable all
namespace Veldetro.Core.Xml.MusicXml.Generated;

/// <summary>
/// Models one string's tuning for a scordatura. The step, alter and octave child elements give the
/// pitch, and the string attribute picks which string is meant. Strings are numbered from high to
/// low, so string 1 is the highest. The attribute is nullable and left null when absent.
/// </summary>
public class Accord : MXml
{
	/// <summary>
	/// Child element holding the tuning step. Null when the element is absent.
	/// </summary>
	[MusicXmlContent(["tuning-step"])]
	public TuningStep TuningStep { get; set; }

	/// <summary>
	/// Child element holding the tuning alteration. Null when absent.
	/// </summary>
	[MusicXmlContent(["tuning-alter"])]
	public TuningAlter TuningAlter { get; set; }

	/// <summary>
	/// Child element holding the tuning octave. Null when absent.
	/// </summary>
	[MusicXmlContent(["tuning-octave"])]
	public TuningOctave TuningOctave { get; set; }

	/// <summary>
	/// Strings are numbered from high to low.
	/// </summary>
	[MusicXmlAttribute(["string"])]
	[ApiDocs("Strings are numbered from high to low.")]
	public uint? String { get; set; }
}
