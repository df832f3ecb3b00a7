using System;
using System.Collections.Generic;
using System.Text;
using IZ.Core.Data;
using IZ.Core.Json;

namespace Veldetro.Core.Synths;

/// One patch as a file a person exports, shares, and opens here again.
///
/// Self-describing.  It names the engine, the generation, and every value
/// against that generation's table, so pasting it in does not depend on knowing
/// which picker row it came from and the sound it comes back as is the one it
/// went out as.
public class SynthPatchPackage : TransientObject
{
	public const string FormatName = "chordzy-synth-patch";

	public const int CurrentVersion = 1;

	public const string FileAccept = ".chordzypatch";

	/// The extension a patch file is saved and opened with.
	public const string Extension = FileAccept;

	public const string ContentType = "application/json";

	public const string TooLargeProblem = "This file is too large to be a Chordzy patch.";

	/// Identifies the file, and keeps it from being read as something else:
	/// the values below are meaningless without the engine's table.
	public string Format { get; set; } = "";

	public int Version { get; set; }

	/// One of <see cref="SynthEngineKind"/>'s names.  A string rather than the
	/// number, because the number is this enum's identity.
	public string Engine { get; set; } = "";

	/// The engine generation the values are laid out for.
	public int SchemaVersion { get; set; }

	/// The patch's name.
	public string Name { get; set; } = "";

	public List<int> Values { get; set; } = new List<int>();

	/// <summary>
	/// Normalizes first, so an out-of-range or wrong-length patch throws instead of being exported.
	/// Defaults and nulls are kept so every field appears in the file. Dx7NameBytes is not carried
	/// into the file.
	/// </summary>
	public static string Write(SynthEngineDescriptor engine, SynthPatchValues patch)
	{
		var n = SynthPatchValues.Normalize(engine, patch);
		return ZJson.SerializeObject(
			new SynthPatchPackage {
				Format = FormatName,
				Version = CurrentVersion,
				Engine = engine.Kind.ToString(),
				SchemaVersion = n.SchemaVersion,
				Name = n.Name,
				Values = n.Values,
			},
			new ZJsonSerializationOpts { PrettyPrint = true, IgnoreDefaults = false, IgnoreNull = false });
	}

	public static byte[] WriteBytes(SynthEngineDescriptor engine, SynthPatchValues patch) =>
		Encoding.UTF8.GetBytes(Write(engine, patch));

	/// A file name to save under, from the patch's own name.  Only what a file
	/// system takes.
	public static string FileName(SynthPatchValues patch)
	{
		// Letters, digits, '-' and '_' are kept, spaces become '-', and everything else is
		// dropped. For example, "Warm Pad #2" becomes "Warm-Pad-2.chordzypatch".
		var stem = new StringBuilder();
		var name = patch.Name ?? "";
		for (var i = 0; i < name.Length; i++)
		{
			var c = name[i];
			if (char.IsLetterOrDigit(c) || c == '-' || c == '_')
				stem.Append(c);
			else if (c == ' ')
				stem.Append('-');
		}
		// A name that leaves nothing but dashes falls back to "patch".
		var trimmed = stem.ToString().Trim('-');
		return (trimmed.Length == 0 ? "patch" : trimmed) + FileAccept;
	}

	public static (SynthEngineDescriptor Engine, SynthPatchValues Patch) Read(byte[] bytes)
	{
		// The raw bytes are checked before decoding so an oversized file is never turned into a
		// string.
		if (bytes.Length > 262144)
			throw new ArgumentException(TooLargeProblem);
		return Read(Encoding.UTF8.GetString(bytes));
	}

	public static (SynthEngineDescriptor Engine, SynthPatchValues Patch) Read(string text)
	{
		// The limit applies again for text pasted in directly. It counts UTF-8 bytes rather than
		// characters.
		if (Encoding.UTF8.GetByteCount(text ?? "") > 262144)
			throw new ArgumentException(TooLargeProblem);

		SynthPatchPackage package;
		// A parse failure is reported the same way as a wrong Format, so every unreadable file
		// gets one message.
		try { package = ZJson.DeserializeObject<SynthPatchPackage>(text ?? ""); }
		catch (Exception) { package = null; }
		if (package == null || package.Format != FormatName)
			throw new ArgumentException("This is not a Chordzy patch file.");
		// A version of zero or below is also refused, and so is a file with no version, which
		// reads as 0.
		if (package.Version > CurrentVersion || package.Version < 1)
			throw new ArgumentException($"This patch file is version {package.Version}; this app reads version {CurrentVersion}. Update Chordzy to open it.");

		// IsDefined rejects numeric strings such as "99", which TryParse accepts even though they
		// match no member. Matching is case-sensitive.
		var engine = Enum.TryParse<SynthEngineKind>(package.Engine, false, out var kind)
				&& Enum.IsDefined(typeof(SynthEngineKind), kind)
			? SynthEngineDescriptor.For(kind)
			: null;
		if (engine == null)
			throw new ArgumentException($"This patch is for an engine this app does not have ({package.Engine}). This sound needs the latest Chordzy app: update to use it.");

		// A missing name or missing values become empty, so Normalize reports the problem in its
		// own words instead of throwing a null error.
		return (engine, SynthPatchValues.Normalize(engine, new SynthPatchValues
		{
			SchemaVersion = package.SchemaVersion,
			Name = package.Name ?? "",
			Values = package.Values ?? new List<int>(),
		}));
	}
}
