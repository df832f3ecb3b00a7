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

	/// <summary>Reads <c>remote-control/&lt;route&gt;?&lt;query&gt;</c>. The route is the action in
	/// kebab-case; each action accepts only its own parameters, and anything else is refused with
	/// the reason.</summary>
	public static RemoteControlLink Parse(string path, out string rejection) {
		rejection = null;
		if (path == null || !IsRemoteControlPath(path)) {
			rejection = "not a remote-control path";
			return null;
		}
		string rest = path.Substring(PathPrefix.Length);
		int hash = rest.IndexOf('#');
		if (hash >= 0) { rest = rest.Substring(0, hash); }
		int mark = rest.IndexOf('?');
		string route = (mark < 0 ? rest : rest.Substring(0, mark)).Trim('/');
		string query = mark < 0 ? "" : rest.Substring(mark + 1);
		var action = Enum.GetValues(typeof(Actions)).Cast<Actions>()
			.Where(a => string.Equals(Kebab(a.ToString()), route, StringComparison.OrdinalIgnoreCase))
			.Select(a => (Actions?)a).FirstOrDefault();
		if (action == null) {
			rejection = "unknown remote-control route";
			return null;
		}

		var values = ParseQuery(query);
		var link = new RemoteControlLink { Action = action.Value, Query = query };
		var allowed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		string Take(string name) {
			allowed.Add(name);
			return values.TryGetValue(name, out var value) ? value : null;
		}

		rejection = link.Read(Take);
		if (rejection == null) {
			var unknown = values.Keys.FirstOrDefault(k => !allowed.Contains(k));
			if (unknown != null) { rejection = "unknown parameter " + unknown; }
		}
		return rejection == null ? link : null;
	}

	private string Read(Func<string, string> take) {
		switch (Action) {
			case Actions.Menu: {
				var state = take("state");
				if (state == null) { return null; }
				if (!TryChoice<MenuStates>(state, out var menu)) { return "state is open, closed or toggle"; }
				MenuState = menu;
				return null;
			}
			case Actions.Press: {
				var button = take("button");
				var key = take("key");
				var hold = take("hold");
				if ((button == null) == (key == null)) { return "a press names either a button or a key"; }
				if (button != null) {
					if (hold != null) { return "a button press is not held"; }
					if (!IsControlName(button)) { return "button is not a control name"; }
					ButtonName = button;
					return null;
				}
				if (!ReadKey(key, true)) { return "key is leftmost, rightmost or a pitch such as C4"; }
				return hold == null ? null : ReadHold(hold);
			}
			case Actions.Midi: {
				var key = take("key");
				if (key == null || !ReadKey(key, false)) { return "midi needs a key pitch such as C4"; }
				var hold = take("hold");
				if (hold == null) { return "midi needs hold milliseconds"; }
				var holdRejection = ReadHold(hold);
				if (holdRejection != null) { return holdRejection; }
				var velocity = take("velocity");
				if (velocity == null) { return null; }
				if (!int.TryParse(velocity, out var v) || v < 1 || v > 127) { return "velocity is 1 to 127"; }
				Velocity = v;
				return null;
			}
			case Actions.Page: {
				var to = take("to");
				if (to == null) { return null; }
				if (!TryChoice<PageChoices>(to, out var page)) { return "to is next, prev, first, pages or strip"; }
				PageTo = page;
				return null;
			}
			case Actions.Scroll: {
				var to = take("to");
				if (to == null) { return null; }
				if (!TryChoice<ScrollChoices>(to, out var scroll)) { return "to is top, bottom, next or prev"; }
				ScrollTo = scroll;
				return null;
			}
			case Actions.Tree: {
				var doc = take("doc");
				var max = take("max");
				var hidden = take("hidden");
				if (doc != null) {
					if (!IsControlName(doc)) { return "doc is not a document name"; }
					TreeDoc = doc;
				}
				if (max != null) {
					if (!int.TryParse(max, out var m) || m < 1 || m > 2000) { return "max is 1 to 2000"; }
					TreeMax = m;
				}
				if (hidden != null) {
					if (!TryFlag(hidden, out var include)) { return "hidden is true or false"; }
					TreeIncludeHidden = include;
				}
				return null;
			}
			case Actions.Hover: {
				var target = take("target");
				if (target == null || !HoverTargets.Contains(target)) { return "target is one of " + string.Join(", ", HoverTargets); }
				HoverTarget = target;
				return null;
			}
			case Actions.Audio: {
				var start = take("start");
				if (start == null || !TryFlag(start, out var begin)) { return "start is true or false"; }
				AudioStart = begin;
				return null;
			}
			case Actions.SheetMusicSearch:
			case Actions.CompositionTitle: {
				var text = take(Action == Actions.SheetMusicSearch ? "q" : "title");
				if (string.IsNullOrWhiteSpace(text) || text.Length > 200 || text.Any(char.IsControl)) { return "the text is 1 to 200 printable characters"; }
				SearchText = text;
				return null;
			}
			case Actions.Output: {
				var device = take("device");
				if (string.IsNullOrWhiteSpace(device) || device.Length > 200 || device.Any(char.IsControl)) { return "device names an output"; }
				OutputDevice = device;
				return null;
			}
			case Actions.Synth: {
				var id = take("id") ?? "";
				if (id.Length > 0 && !IsControlName(id)) { return "id is not a synth id"; }
				SynthId = id;
				return null;
			}
			case Actions.Resize: {
				if (!int.TryParse(take("width"), out var width) || !int.TryParse(take("height"), out var height)
						|| width < 320 || width > 7680 || height < 240 || height > 4320) {
					return "width is 320 to 7680 and height 240 to 4320";
				}
				WindowWidth = width;
				WindowHeight = height;
				return null;
			}
			case Actions.Listen: {
				if (!long.TryParse(take("first"), out var first) || !long.TryParse(take("last"), out var last)
						|| first <= 0 || last < first) {
					return "first and last are measure ids, first not after last";
				}
				if (last - first >= MaxListenMeasures) { return "at most " + MaxListenMeasures + " measures"; }
				FirstMeasureId = first;
				LastMeasureId = last;
				return null;
			}
			case Actions.Choose: {
				var control = take("control");
				if (control == null || !IsControlName(control)) { return "control is not a control name"; }
				if (!int.TryParse(take("index"), out var index) || index < 0 || index > MaxChoiceIndex) { return "index is 0 to " + MaxChoiceIndex; }
				ControlName = control;
				ChoiceIndex = index;
				return null;
			}
			case Actions.Reveal: {
				var control = take("control");
				if (control == null || !IsControlName(control)) { return "control is not a control name"; }
				ControlName = control;
				return null;
			}
			case Actions.MusicDisplay: {
				var display = take("display");
				var choice = MusicDisplay.Choices.Where(c => string.Equals(MusicDisplay.Slug(c), display, StringComparison.OrdinalIgnoreCase))
					.Select(c => (EngravingVisualization?)c).FirstOrDefault();
				if (choice == null) { return "display is " + string.Join(", ", MusicDisplay.Choices.Select(c => MusicDisplay.Slug(c))); }
				MusicVisualization = choice.Value;
				return null;
			}
			case Actions.Fault: {
				var kind = take("kind");
				if (kind == null || !TryChoice<FaultChoices>(kind, out var fault)) { return "kind is soundfont or suspend"; }
				FaultKind = fault;
				return null;
			}
			default:
				return null;
		}
	}

	private bool ReadKey(string key, bool allowEdges) {
		if (allowEdges && TryChoice<KeyChoices>(key, out var choice) && choice != KeyChoices.Pitch) {
			KeyChoice = choice;
			return true;
		}
		if (key.Length < 2) { return false; }
		Pitch = TryParsePitch(key);
		KeyChoice = KeyChoices.Pitch;
		return Pitch != null;
	}

	private string ReadHold(string hold) {
		if (!int.TryParse(hold, out var ms) || ms < 1 || ms > 10000) { return "hold is 1 to 10000 milliseconds"; }
		HoldMilliseconds = ms;
		return null;
	}

	private static bool TryChoice<T>(string value, out T choice) where T : struct, Enum {
		choice = default;
		var name = Enum.GetNames(typeof(T)).FirstOrDefault(n => string.Equals(n, value, StringComparison.OrdinalIgnoreCase));
		return name != null && Enum.TryParse(name, out choice);
	}

	private static bool TryFlag(string value, out bool flag) {
		flag = value is "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
		return flag || value is "0" || string.Equals(value, "false", StringComparison.OrdinalIgnoreCase);
	}

	private static string Kebab(string name) {
		return string.Concat(name.Select((c, i) => char.IsUpper(c) && i > 0 ? "-" + char.ToLowerInvariant(c) : char.ToLowerInvariant(c).ToString()));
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
