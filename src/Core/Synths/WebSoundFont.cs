using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using IZ.Core.Contexts;
using IZ.Core.Json;

namespace Veldetro.Core.Synths;

//
// A synth as the Web Audio asset that plays it: one entry of `synths/web-sf2.json`, the manifest
// the web build writes, so per-type knowledge lives at the library boundary, not as freehand
// strings in app code.
//
public sealed class WebSoundFont
{
	//
	// An upload's origin: the pattern its own id obeys, so the web host recognizes an upload id
	// without consulting this manifest.
	//
	public static readonly Regex UserFile = new( "^[0-9a-f]{16}$", RegexOptions.Compiled);
	/// <summary>
	/// The web id of an upload: "u_" followed by the 16-hex id that UserFile matches, captured to
	/// build the upload's key.
	/// </summary>
	private static readonly Regex UserWebId = new("^u_([0-9a-f]{16})$", RegexOptions.Compiled);

	// The ceiling an upload may decode: 32 MB.
	public const long MaxBytes = 32L * 1024 * 1024;

	// The lossy tier's quality parameters.
	public const double LossyQualityStart = 0.7, LossyQualityFloor = 0.6;

	/// <summary>
	/// Filled on the first Find and kept for the life of the process; a manifest changed afterwards
	/// is not re-read.
	/// </summary>
	private static Dictionary<string, WebSoundFont> _byWebId;

	public static string ManifestResourcePath => Path.Combine("synths", "web-sf2.json");

	public string WebId { get; set; } = "";
	public string Source { get; set; } = "";
	public string SourceSha256 { get; set; } = "";
	public string Sha256 { get; set; } = "";
	public string Key { get; set; } = "";
	public ushort Bank { get; set; }
	public ushort Preset { get; set; }
	/// <summary>
	/// The entry's playable key numbers, as the manifest lists them.
	/// </summary>
	public int[] Keys { get; set; }
	public long Bytes { get; set; }
	public LossyDelivery Lossy { get; set; }

	public static string DrumKit(string font) => "drums_" + font;

	public static string KeyOf(string webId) => "synths/sf2/" + webId + ".sf2";

	public static string LossyKeyOf(string webId) => "synths/sf3/" + webId + ".sf3";

	//
	// The key the web host fetches: an upload's own file, otherwise the lossy payload.
	//
	public static string WebKey(string webId)
	{
		var match = UserWebId.Match(webId);
		// For example "u_0123456789abcdef" gives "synths/user/0123456789abcdef.sf2"; any other id
		// gets the sf3 key even when it has no lossy record.
		return match.Success ? "synths/user/" + match.Groups[1].Value + ".sf2" : LossyKeyOf(webId);
	}

	//
	// The lossy payload's key iff its record is consistent with the served bytes and its quality
	// lies in range; null otherwise, so a stale record falls back to lossless.
	//
	public string AdmittedLossyKey()
	{
		// The lossy record must sit at this web id's key and come from the current lossless bytes;
		// a re-encoded source leaves it stale.
		if (Lossy is null || Lossy.Key != LossyKeyOf(WebId) || !string.Equals(Lossy.FromSha256, Sha256, StringComparison.Ordinal)) return null;
		// 64 is the length of a SHA-256 digest written as hex.
		if (string.IsNullOrEmpty(Lossy.Encoder) || Lossy.Bytes < 1 || Lossy.Sha256.Length != 64) return null;
		// A quality below LossyQualityFloor (0.6) or above 1.0 is refused.
		if (Lossy.Quality < LossyQualityFloor || Lossy.Quality > 1.0d) return null;
		return Lossy.Key;
	}

	//
	// The key a file plays from: the standard drum kit's bank, the raw file when it has no web
	// id, an upload's own file, or the web bank's lossless payload.
	//
	public static string PlayedKey(InstrumentSynthFile file)
	{
		// This drum kit's id is sent to the "drums_FluidR3_GM" bank, giving
		// "synths/sf2/drums_FluidR3_GM.sf2".
		if (file.Id == "FluidR3-GM-128-000-Standard") return KeyOf(DrumKit("FluidR3_GM"));
		if (file.WebId is null) return "synths/" + file.FileName + "." + file.Extension;
		var match = UserWebId.Match(file.WebId);
		return match.Success ? "synths/user/" + match.Groups[1].Value + ".sf2" : KeyOf(file.WebId);
	}

	//
	// The whole manifest; empty when the assets carry none.
	//
	public static List<WebSoundFont> Load(IZContext context)
	{
		var text = context.App.Storage.Assets.GetResourceText(ManifestResourcePath);
		return text is null ? new List<WebSoundFont>() : ZJson.DeserializeObject<List<WebSoundFont>>(context, text);
	}

	//
	// One manifest entry by its web id, from a manifest loaded once.
	//
	public static WebSoundFont Find(IZContext context, string webId)
	{
		// ToDictionary throws when two manifest entries share a web id.
		var byWebId = _byWebId ??= Load(context).ToDictionary(font => font.WebId, StringComparer.Ordinal);
		// An unknown web id gives null rather than throwing.
		return byWebId.TryGetValue(webId, out var found) ? found : null;
	}

	//
	// The lossy translation of the served file and the facts that tie it to those bytes.
	//
	public sealed class LossyDelivery
	{
		public string Key { get; set; } = "";
		public string Sha256 { get; set; } = "";
		public string Encoder { get; set; } = "";
		public string FromSha256 { get; set; } = "";
		public long Bytes { get; set; }
		public double Quality { get; set; }
		public List<string> PcmSamples { get; set; }
	}
}
