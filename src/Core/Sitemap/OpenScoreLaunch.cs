using System.IO;
using System.Threading;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Utils;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Sitemap;

/// <summary>`-openScore <path>` as the Launcher passed it: a Finder double-click of a MusicXML file,
/// carried into the app through the shared <see cref="LocalScoreImport.FromBytes"/> import.
///
/// <para>Absent the flag, <see cref="Parse"/> returns null and nothing happens. Present but refused
/// (relative path, missing file, bigger than the cap) the caller logs and leaves the app on its menu:
/// the flag is unavailable, but the app never breaks.</para></summary>
public sealed class OpenScoreLaunch {
	public const string Argument = "-openScore";
	public const string PickArgument = "-pickScore";
	/// <summary>
	/// The cap is 10 × 2^20 = 10,485,760 bytes.
	/// </summary>
	public const long MaxBytes = 10 << 20;

	public string Path { get; }

	private OpenScoreLaunch(string path) {
		this.Path = path;
	}

	public static string FindArgument(string[] args) {
		return FindArgument(args, Argument);
	}

	public static string FindArgument(string[] args, string argument) {
		if (args == null) {
			return null;
		}
		for (int index = 0; index < args.Length; index++) {
			// The flag is matched case-insensitively, and only the first occurrence is read.
			if (!string.Equals(args[index], argument, System.StringComparison.OrdinalIgnoreCase)) {
				continue;
			}
			// Present with no value is present-but-refused, mirroring the Launcher's parser.
			return index + 1 < args.Length ? args[index + 1] : "";
		}
		return null;
	}

	public static OpenScoreLaunch Parse(string[] args, out string rejection) {
		rejection = null;
		string raw = FindArgument(args);
		if (raw == null) {
			return null;
		}

		string extension = System.IO.Path.GetExtension(raw.Trim()).ToLowerInvariant();
		// Path problems are reported before extension problems, so an empty or relative path never
		// gets an extension message.
		string pathRejection = RefusePath(raw, Argument);
		if (pathRejection != null) {
			rejection = pathRejection;
			return null;
		}
		// .mxl gets its own message because it is a MusicXML file that still cannot be opened
		// directly.
		if (extension == ".mxl") {
			rejection = "a compressed .mxl must go through `music prepare` first";
			return null;
		}
		if (extension != ".xml" && extension != ".musicxml") {
			rejection = "only .xml or .musicxml files open";
			return null;
		}
		FileInfo file = new FileInfo(raw.Trim());
		if (!file.Exists) {
			rejection = "no such file";
			return null;
		}
		if (file.Length > MaxBytes) {
			rejection = file.Length + " bytes, over the " + MaxBytes + " cap";
			return null;
		}
		// FullName is stored, so Import reads the same absolute file that was checked.
		return new OpenScoreLaunch(file.FullName);
	}

	public static OpenScoreLaunch ParsePick(string[] args, out string rejection) {
		rejection = null;
		string raw = FindArgument(args, PickArgument);
		if (raw == null) {
			return null;
		}
		rejection = RefusePath(raw, PickArgument);
		if (rejection != null) {
			return null;
		}
		// The pick flag has no extension or size check, only the path rules and an existence
		// check.
		FileInfo file = new FileInfo(raw.Trim());
		if (!file.Exists) {
			rejection = "no such file";
			return null;
		}
		return new OpenScoreLaunch(file.FullName);
	}

	private static string RefusePath(string raw, string argument) {
		string path = raw.Trim();
		if (path.Length == 0) {
			return argument + " needs an absolute path";
		}
		if (HasScheme(path)) {
			return "a path, not a URI, is required";
		}
		// A leading "~" is refused because it is not expanded here, so it could never name a real
		// file.
		if (!System.IO.Path.IsPathRooted(path) || path.StartsWith("~", System.StringComparison.Ordinal)) {
			return "the path must be absolute";
		}
		return null;
	}

	/// <summary>The file's score, through the one import path the app's own upload uses. A refusal
	/// is raised with the importer's message, never a half-read score: the caller logs it and stays
	/// on the menu.</summary>
	public async ZTask<Score> Import(IZContext context) {
		// The whole file is read into memory. Only Parse enforces MaxBytes, so a path from
		// ParsePick is unbounded.
		LocalScoreImportResult result = await LocalScoreImport.FromBytes(
			context, File.ReadAllBytes(this.Path), System.IO.Path.GetFileName(this.Path));
		if (!result.Ok || result.Score == null) {
			throw new ParameterZException(context, result.Refusal ?? "that file could not be read");
		}
		return result.Score;
	}

	private static bool HasScheme(string path) {
		// Requiring "://" past position 0 means some text must come before it, as a scheme does.
		// "file:" is caught separately because it can appear without the slashes.
		if (path.IndexOf("://", System.StringComparison.Ordinal) > 0) {
			return true;
		}
		return path.StartsWith("file:", System.StringComparison.OrdinalIgnoreCase);
	}
}

/// <summary>A fault armed for the song being played. The host consumes it when playback starts and
/// raises the game's own pause overlay in its own words, so what the test sees is what the player would.
///
/// <para>Holds at most one armed kind per process. The swap is atomic: the HTTP thread arms while
/// Unity's thread reads, and two back-to-back requests must not be able to race each other's clear.</para></summary>
public static class PlaybackFaultLatch {
	/// <summary>
	/// A later Arm replaces an earlier kind that was never consumed.
	/// </summary>
	public static void Arm(RemoteControlLink.FaultChoices kind) {
		Interlocked.Exchange(ref _pending, (int)kind);
	}

	public static bool TryConsume(RemoteControlLink.FaultChoices kind) {
		// Consuming succeeds only for the armed kind and resets the latch to -1, the "nothing
		// armed" value. A different kind leaves the armed one in place.
		return Interlocked.CompareExchange(ref _pending, -1, (int)kind) == (int)kind;
	}

	private static int _pending = -1;
}
