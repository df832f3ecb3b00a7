/*
 * Plain data holders for a parity report: the engine, encoding and file hashes it concerns, a
 * verdict with an optional reason, a note count, the worst figures measured, and a list of failing
 * metric and note pairs.
 */
using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Synths;

public sealed class SynthParity : TransientObject
{
	public string Engine { get; set; }

	public string Sf2Sha256 { get; set; }

	public string Encoding { get; set; }

	public string Sf3Sha256 { get; set; }

	public string WebId { get; set; } = "";

	public string SynthFileId { get; set; } = "";

	public string JsSha256 { get; set; } = "";

	public SynthParityVerdict Verdict { get; set; }

	public string? Reason { get; set; }

	public int Notes { get; set; }

	/// <summary>
	/// Starts as an empty object, so Worst is not null on a new instance, and each of its figures
	/// stays null until set.
	/// </summary>
	[ApiFormat]
	public SynthParityWorst Worst { get; set; } = new SynthParityWorst();

	[ApiFormat]
	public List<SynthParityFailure> Failing { get; set; } = new List<SynthParityFailure>();
}
public sealed class SynthParityWorst : TransientObject
{
	public double? PitchCents { get; set; }

	public double? LevelDb { get; set; }

	public double? EnvelopeR { get; set; }

	public double? EnvelopeFallMs { get; set; }

	public double? TimbreDb { get; set; }
}
public sealed class SynthParityFailure : TransientObject
{
	public string Metric { get; set; } = "";

	public int Note { get; set; }

	/// <summary>
	/// Nullable, so a failure can be listed without a value.
	/// </summary>
	public double? Value { get; set; }
}
