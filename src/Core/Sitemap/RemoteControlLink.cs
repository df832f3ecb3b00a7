using IZ.Core.Exceptions;
using IZ.Core.Json;
using Veldetro.Core.Engraving;

namespace Veldetro.Core.Sitemap;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Veldetro.Core.Sounds.Notes;

/// <summary>The native half of the remote-control surface: which paths belong to it, what a
/// request asks for, and the checks that can be decided here rather than on the Unity thread.</summary>
public sealed class RemoteControlLink {
	/// <summary>The whole surface lives under this one segment. Normal site paths never begin with
	/// it, so it cannot shadow a real page, and one prefix makes the filter in the HTTP transport a
	/// single check rather than a wall of cases.</summary>
	public const string PathPrefix = "remote-control/";
	public const int MaxListenMeasures = 16;
	public const int MaxChoiceIndex = 999;

	public enum Actions { Menu, Press, Page, Links, Tree, Hover, Scroll, Audio, LoginSubmit, CaptureFrame, SheetMusicSearch, Inspect, Output, Synth, Resize, Wheel, Anchor, AnchorRevert, Listen, Choose, Reveal, MusicDisplay, Fault, Midi, Quit, Perform, Permissions, MicrophonePermission, CompositionTitle, CompositionCleanup }

	/// <summary>The failures a build can rehearse on demand. The callout is deliberately the only
	/// form they take: the player learns about these from the game saying it, so a capture that
	/// bypassed it would not be capturing the thing the suite claims to.</summary>
	public enum FaultChoices { Soundfont, Suspend }

	public enum KeyChoices { Leftmost, Rightmost, Pitch }

	public enum MenuStates { Open, Closed, Toggle }

	public int WindowWidth { get; private set; }
	public int WindowHeight { get; private set; }
	public EngravingVisualization MusicVisualization { get; private set; }
	public Actions Action { get; private set; } = Actions.Menu;
	public MenuStates MenuState { get; private set; } = MenuStates.Toggle;
	public FaultChoices FaultKind { get; private set; } = FaultChoices.Soundfont;
	public long FirstMeasureId { get; private set; }
	public long LastMeasureId { get; private set; }
	/// <summary>The output device to route to. Only meaningful for <see cref="Actions.Output"/>.</summary>
	public string OutputDevice { get; private set; }
	/// <summary>A cap on how long a forced note sounds. Absent means "until released", which is
	/// what the keyboard does on a real key-up.</summary>
	public int? HoldMilliseconds { get; private set; }
	/// <summary>Which synthesizer to select; empty names the default.</summary>
	public string SynthId { get; private set; }
	public bool AudioStart { get; private set; }
	public KeyChoices KeyChoice { get; private set; }
	public Veldetro.Core.Sounds.Notes.NotePitch Pitch { get; private set; }
	public string ButtonName { get; private set; }
	public string ControlName { get; private set; }
	public int ChoiceIndex { get; private set; }
	public int Velocity { get; private set; } = 100;
	public string SearchText { get; private set; } = "";
	public string Query { get; private set; } = "";
	public PageChoices PageTo { get; private set; } = PageChoices.Next;

	public enum PageChoices { Next, Prev, First, Pages, Strip }

	public string TreeDoc { get; private set; }
	public bool TreeIncludeHidden { get; private set; }
	public const int DefaultTreeMax = 400;
	public int TreeMax { get; private set; } = DefaultTreeMax;

	/// <summary>The state token reported for a document node.</summary>
	public static string TreeState(bool hidden, bool transparent, bool clipped) {
		// Precedence is hidden, then transparent, then clipped. A node that is both hidden and
		// clipped reports "hidden".
		if (hidden) { return "hidden"; }
		if (transparent) { return "transparent"; }
		return clipped ? "clipped" : "visible";
	}

	public string HoverTarget { get; private set; } = "";

	public static string HoverButtonName(string target) {
		return target switch {
			"select-plan" => "selectPlanBtn",
			"learn-more" => "learnMoreBtn",
			"metronome-options" => "metronomeOptions",
			_ => null
		};
	}

	/// <summary>Every hover target this surface knows. Closed, so a typo is a refusal rather than a
	/// hover that silently never matched.</summary>
	public static readonly string[] HoverTargets = new[] { "body-link", "related-link", "toc-link", "select-plan", "learn-more", "metronome-options" };

	public ScrollChoices ScrollTo { get; private set; } = ScrollChoices.Top;
	public enum ScrollChoices { Top, Bottom, Next, Prev }

	/// <summary>A scroll request names a destination, not an offset. Prev/Next are relative to the
	/// content actually present, so the caller supplies the measured range; invalid geometry fails
	/// before any UI is touched and no reported value escapes into a scroll command.</summary>
	public float ResolveScrollOffset(float current, float viewport, float minimum, float maximum) {
		if (Action != Actions.Scroll || float.IsNaN(current) || float.IsInfinity(current)
			|| float.IsNaN(viewport) || float.IsInfinity(viewport) || viewport <= 0
			|| float.IsNaN(minimum) || float.IsInfinity(minimum)
			|| float.IsNaN(maximum) || float.IsInfinity(maximum) || maximum < minimum) {
			throw new ArgumentException("scroll requires a resolved viewport and range");
		}
		// Next and Prev move by one viewport, computed in double and clamped into range. For
		// example, current 100, viewport 300 and maximum 350 gives Next 400, clamped to 350.
		double desired = ScrollTo switch {
			ScrollChoices.Top => minimum,
			ScrollChoices.Bottom => maximum,
			ScrollChoices.Next => (double)current + viewport,
			_ => (double)current - viewport
		};
		return (float)Math.Max(minimum, Math.Min(maximum, desired));
	}

	private RemoteControlLink() { }

	public static bool IsRemoteControlPath(string path) {
		// This is case-insensitive, and it requires the trailing "/", so a bare "remote-control"
		// does not match.
		return path.StartsWith(PathPrefix, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>The access-log form of a path. A join link's capability belongs in the address bar
	/// and on the wire, but a log line must never carry one; the login and capture routes are logged
	/// without their query either.</summary>
	public static string LogPath(string path) {
		// Anything under jam/join is collapsed to one fixed string, whatever follows the prefix.
		if (path.StartsWith("jam/join/", StringComparison.OrdinalIgnoreCase)) {
			return "jam/join/[withheld]";
		}
		if (!IsRemoteControlPath(path)) {
			return path;
		}
		string route = path.Substring(PathPrefix.Length);
		int cut = route.IndexOfAny(new[] { '?', '#' });
		// The query and fragment are dropped only to name the route. Only the two routes below are
		// logged without them, and every other route is logged in full.
		string name = (cut < 0 ? route : route.Substring(0, cut)).Trim('/');
		if (string.Equals(name, "login-submit", StringComparison.OrdinalIgnoreCase)) {
			return PathPrefix + "login-submit";
		}
		if (string.Equals(name, "capture-frame", StringComparison.OrdinalIgnoreCase)) {
			return PathPrefix + "capture-frame";
		}
		return path;
	}

	private static bool IsControlName(string name) {
		// A name is 1 to 80 ASCII letters, digits, "_" or "-".
		return name.Length > 0 && name.Length <= 80 && name.All(c => c == '_' || c == '-'
			|| (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'));
	}

	private static NotePitch TryParsePitch(string key) {
		try {
			var parsed = NoteProperNames.Parse(key);
			// The octave must be a digit string with a value of 9 or less. Something like "C10"
			// yields null.
			if (parsed.Item2.Length == 0 || !parsed.Item2.All(char.IsDigit)
					|| !ushort.TryParse(parsed.Item2, out var octave) || octave > 9) {
				return null;
			}
			return NotePitch.FromNoteName(NoteProperNames.ToNoteName(parsed.Item1), octave);
		} catch (Exception) {
			return null;
		}
	}

	private static Dictionary<string, string> ParseQuery(string query) {
		var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		// A repeated name keeps its last value, and names match case-insensitively. "+" becomes a
		// space only in values, not in names.
		foreach (var pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
			int equals = pair.IndexOf('=');
			string name = Uri.UnescapeDataString(equals < 0 ? pair : pair.Substring(0, equals));
			values[name] = equals < 0 ? "" : Uri.UnescapeDataString(pair.Substring(equals + 1).Replace('+', ' '));
		}
		return values;
	}
}
