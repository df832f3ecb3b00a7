using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths;

/// The versioned patch of one SynthFile engine, or of DX7.
///
/// A row.  Its identity is the content digest: editing one makes a new patch
/// rather than mutating the one already named.
[Table("SynthPatches")]
[ApiIndex(nameof(EngineKind), nameof(SchemaVersion), nameof(ContentDigest), IsUnique = true)]
public class SynthPatch : ModelId
{
	/// Which engine these values set.
	[Column(TypeName = "varchar(16)")]
	public SynthEngineKind EngineKind { get; set; }

	/// The engine generation the values are laid out for.  Two rows can carry
	/// the same values under different generations, and only one row per
	/// generation may name them.
	public int SchemaVersion { get; set; }

	/// Lower-case SHA-256 of the canonical payload.
	[MaxLength(64)]
	[OutputIgnore]
	public string ContentDigest { get; set; }

	/// The patch values, as the canonical JSON text that was digested.
	[OutputIgnore]
	public string Payload { get; set; }

	/// <summary>
	/// Not part of the digest, so identical values published at different times share one identity.
	/// </summary>
	public DateTime CreatedAt { get; set; }
}
/// What the client sends to publish one patch, unnamed.
public class SynthPatchInput : TransientObject
{
	/// Must equal the engine the values describe.
	public SynthEngineKind EngineKind { get; set; }

	/// <summary>
	/// Normalized against the engine before it is stored or digested.
	/// </summary>
	public SynthPatchValues Patch { get; set; }

	/// Gear said to have produced it.
	public InstrumentCategory InstrumentCategory { get; set; }

	/// <summary>
	/// Null when the patch was not taken from a file.
	/// </summary>
	public string? SourceFileId { get; set; }

	/// Who may be handed it by name.
	public SynthVisibility Visibility { get; set; }

	/// <summary>
	/// Defaults to Reserved when the client does not choose one.
	/// </summary>
	public License License { get; set; } = License.Reserved;
}
