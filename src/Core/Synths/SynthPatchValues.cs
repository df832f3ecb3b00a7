using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IZ.Core.Data;
using IZ.Core.Json;

namespace Veldetro.Core.Synths;

public class SynthPatchValues : TransientObject
{
	/// The engine generation these values are laid out for.
	public int SchemaVersion { get; set; }

	public string Name { get; set; } = "";

	/// One value per parameter, in the engine's own order: the row is the
	/// contract, and a value is replaced, never reordered.
	public List<int> Values { get; set; } = new List<int>();

	/// The ten bytes of a DX7 voice's name, preserved without interpreting
	/// them.  Null for every other engine.
	public List<int> Dx7NameBytes { get; set; }

	/// <summary>
	/// Returns 0 for an unknown id or when the values are shorter than the engine's table.
	/// </summary>
	public int Get(SynthEngineDescriptor engine, string id)
	{
		var i = engine.IndexOf(id);
		return i >= 0 && i < Values.Count ? Values[i] : 0;
	}

	public void Set(SynthEngineDescriptor engine, string id, int value)
	{
		var i = engine.IndexOf(id);
		// An unknown id or an out-of-range index is ignored silently.
		if (i < 0 || i >= Values.Count) return;
		Values[i] = engine.Parameters[i].Clamp(value);
	}

	/// <summary>
	/// The lists are copied, so editing the copy leaves the original untouched.
	/// </summary>
	public SynthPatchValues Copy() => new()
	{
		SchemaVersion = this.SchemaVersion,
		Name = this.Name,
		Values = this.Values.ToList(),
		Dx7NameBytes = this.Dx7NameBytes?.ToList(),
	};

	/// What is about to be saved: a name within the engine's length, every
	/// value within its own range, the array the engine's length.
	public static SynthPatchValues Normalize(SynthEngineDescriptor engine, SynthPatchValues patch)
	{
		if (patch == null) throw new ArgumentException("A patch is required.");
		// The generation must match exactly. Values are never migrated from another generation.
		if (patch.SchemaVersion != engine.SchemaVersion)
			throw new ArgumentException($"This {engine.Name} patch is version {patch.SchemaVersion}; this app reads version {engine.SchemaVersion}. Update Chordzy to edit it.");

		if (patch.Values == null || patch.Values.Count != engine.Parameters.Count)
			throw new ArgumentException($"A {engine.Name} patch has {engine.Parameters.Count} values.");

		for (var i = 0; i < engine.Parameters.Count; i++)
		{
			var p = engine.Parameters[i];
			// Out-of-range values are rejected here rather than clamped, unlike Set.
			if (patch.Values[i] < p.Min || patch.Values[i] > p.Max)
				throw new ArgumentException($"{p.Group} {p.Label} must be within {p.Min}–{p.Max}.");
		}

		var name = SynthRules.NormalizedName(patch.Name);
		// The name must be checked after normalizing it, and it may contain only printable ASCII
		// (0x20–0x7e).
		if (name.Length < 1 || name.Length > engine.MaxNameLength
			|| name.Any(c => c < 0x20 || c > 0x7e))
			throw new ArgumentException($"A {engine.Name} patch name has 1–{engine.MaxNameLength} plain characters.");

		if (patch.Dx7NameBytes != null)
		{
			// Name bytes are allowed only for DX7 and must be exactly ten, each from 0 to 127.
			if (engine.Kind != SynthEngineKind.Dx7 || patch.Dx7NameBytes.Count != 10
				|| patch.Dx7NameBytes.Any(b => b < 0 || b > 0x7f))
				throw new ArgumentException("A DX7 voice name contains ten seven-bit bytes.");
		}

		// Returns fresh lists so the caller's patch can change later without affecting what is
		// saved.
		return new SynthPatchValues
		{
			SchemaVersion = engine.SchemaVersion,
			Name = name,
			Values = patch.Values.ToList(),
			Dx7NameBytes = patch.Dx7NameBytes?.ToList(),
		};
	}

	/// Compact JSON without nulls, so the same values always give the same
	/// text and therefore the same digest.
	public string ToPayload() => ZJson.SerializeObject(
		new SynthPatchValues
		{
			SchemaVersion = this.SchemaVersion,
			Name = this.Name,
			Values = this.Values,
			Dx7NameBytes = this.Dx7NameBytes,
		},
		new ZJsonSerializationOpts { PrettyPrint = false, IgnoreDefaults = false, IgnoreNull = true });

	/// <summary>
	/// A lower-case hex SHA-256 of the UTF-8 payload, the same value stored as
	/// SynthPatch.ContentDigest.
	/// </summary>
	public string Digest()
	{
		using var hash = SHA256.Create();
		return SoundFontRules.Hex(hash.ComputeHash(Encoding.UTF8.GetBytes(ToPayload())));
	}
}
