/*
 * Tracks call-to-action flows for analytics. Each flow is an Open record keyed by a random 32-hex
 * FlowId, and it goes from begun (a "cta_begin" event) to completed (a "cta_complete" event)
 * through the emit callback. The public entry points for lessons, attempts, tools, downloads,
 * videos, sign-up and prompts all lead into Accept, Complete or the tool helpers. These share the
 * _open table, the foreground flag and an _arm record set by Arm or LessonStarted. Tool flows gain
 * active time in Settle and finish once MaybeThreshold's limits are met. After a state change,
 * Export passes a tab-separated token for the current flow to OnExported, and ImportCarry rebuilds
 * a flow from such a token under the same FlowId.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics.Events;

namespace Veldetro.Core.Analytics {
  public sealed class CtaSession {
    /// <summary>
    /// Emit callback whose returned string is the outcome that Finish and CompleteOutcome pass back
    /// to callers.
    /// </summary>
    readonly Func<string, CtaParams, string> _emit;
    readonly Func<DateTime> _now;
    readonly Dictionary<string, Open> _open = new Dictionary<string, Open>();
    /// <summary>
    /// Time already credited by Settle; while _cursorSet is false, the first Settle only records
    /// this baseline.
    /// </summary>
    DateTime _cursor;
    bool _cursorSet;
    bool _foreground = true;
    /// <summary>
    /// Set when a metronome flow finishes; it blocks new metronome flows until MetronomeStopped
    /// clears it, so one continuous run counts once.
    /// </summary>
    bool _metronomeInvocationCompleted;
    /// <summary>
    /// Content armed by Arm or LessonStarted and read by the attempt methods; Expire and
    /// unsupported landings clear it.
    /// </summary>
    Armed _arm;

    public CtaSession(Action<string, CtaParams> emit, Func<DateTime> now = null) {
      // Wraps a void callback so that every emit reports the outcome "complete".
      _emit = (name, pars) => { emit(name, pars); return "complete"; };
      _now = now ?? (() => DateTime.UtcNow);
    }

    public CtaSession(Func<string, CtaParams, string> emit, Func<DateTime> now = null) {
      _emit = emit;
      _now = now ?? (() => DateTime.UtcNow);
    }

    public bool Foreground { get { return _foreground; } }

    public Action<string> OnExported { get; set; }

    public void SetForeground(bool foreground) {
      // Settles first so time up to now is credited under the old foreground state; time in the
      // background is never credited.
      Settle(_now());
      _foreground = foreground;
    }

    public void Advance(DateTime now) => Settle(now);

    public void Expire() {
      // Drops every flow and the arm, so the following Export finds no current flow and passes
      // null to OnExported.
      _open.Clear();
      _arm = null;
      Export();
    }

    public bool BeginSelection(string flow, string contentId, string entryPath, string trigger) {
      string content;
      string entry;
      if (!Prepare(flow, contentId, entryPath, out content, out entry)) return false;
      var existing = Find(flow, content);
      // Find skips completed and superseded flows, so a live flow blocks a new selection while a
      // finished one allows a fresh start.
      if (existing != null && !existing.Completed) return false;
      // Selections begin at once and emit cta_begin but stay unaccepted, so a later Accept on the
      // same content takes this flow over instead of opening another.
      Start(flow, content, entry, trigger, true, false);
      return true;
    }

    public bool Accept(string flow, string contentId, string entryPath, string trigger, bool restart = false) {
      string content;
      string entry;
      if (!Prepare(flow, contentId, entryPath, out content, out entry)) return false;
      var existing = Find(flow, content);
      // A live unaccepted flow is taken over rather than replaced; it is begun here only if it
      // came unbegun from a deferred-download import, and false is returned because no new flow
      // started.
      if (existing != null && !existing.Completed && !existing.Accepted) {
        existing.Accepted = true;
        if (!existing.Begun) {
          existing.Begun = true;
          EmitBegin(existing);
          existing.Emitted = true;
        }
        Export();
        return false;
      }
      // A second accept of an accepted flow is ignored unless restart is set; then the old flow is
      // superseded (hidden from Find and Current, with no completion event) and a new FlowId
      // begins.
      if (existing != null && !existing.Completed && existing.Accepted) {
        if (!restart) return false;
        existing.Superseded = true;
      }
      Start(flow, content, entry, trigger, true, true);
      return true;
    }

    public void Progress(int interactions = 1) {
      var open = Current();
      if (open == null || open.Completed) return;
      // Counts go to the most recent live begun flow; zero or negative counts are ignored.
      if (interactions > 0) open.Interactions += interactions;
    }

    public bool Complete(string flow, string contentId, string reason) {
      bool paired;
      CompleteOutcome(flow, contentId, reason, out paired);
      return paired;
    }

    string CompleteOutcome(string flow, string contentId, string reason, out bool paired) {
      paired = false;
      string content;
      if (!CtaFlows.IsFlow(flow) || !CtaFlows.TryContentId(contentId, out content)) return "missing_arm";
      var open = Find(flow, content);
      // An unbegun match (a deferred download) is not finished here and falls through to the
      // already-completed or unpaired path, so paired stays false.
      if (open != null && open.Begun) {
        paired = true;
        return Finish(open, reason);
      }
      if (AlreadyCompleted(flow, content)) return "already_completed";
      return EmitUnpaired(flow, content, reason);
    }

    public string ExportCarry() => ExportToken(Current());

    public bool TryOpen(string flow, out string contentId, out string entryPath) {
      contentId = "";
      entryPath = "/";
      Open open = null;
      // Keeps the last match in dictionary order and, unlike Current, includes flows not yet
      // begun.
      foreach (var candidate in _open.Values) {
        if (candidate.Superseded || candidate.Completed || candidate.Flow != flow) continue;
        open = candidate;
      }
      if (open == null) return false;
      contentId = open.ContentId;
      entryPath = open.EntryPath;
      return true;
    }

    public bool ImportCarry(string token, string currentPath = null) {
      Parsed parsed;
      if (!TryParse(token, out parsed)) return false;
      // A download carried without its begin event is deferred: it is restored unbegun and begins
      // only when Accept is called for it.
      var deferredDownload = parsed.Trigger == "carry" && parsed.Flow == "download" && !parsed.Emitted;
      // An unemitted token is dropped when the page is elsewhere; for example content
      // "lessons/scales" is kept on "/lessons/scales/2" but not on "/lessons/scales-advanced", and
      // a deferred download is kept only on "/install".
      if (!parsed.Emitted && currentPath != null && !KeptHere(deferredDownload, currentPath, parsed.Content)) {
        Export();
        return false;
      }
      // A live flow for the same flow and content is left as it is, so importing the same token
      // twice adds nothing.
      if (Find(parsed.Flow, parsed.Content) != null) return true;
      // Reuses the carried FlowId so that the begin and complete events on both sides of the
      // hand-off share one id.
      var open = new Open {
        Flow = parsed.Flow,
        ContentId = parsed.Content,
        FlowId = parsed.FlowId,
        EntryPath = parsed.Entry,
        Trigger = parsed.Trigger,
        Begun = !deferredDownload,
        Accepted = false,
        Emitted = parsed.Emitted
      };
      _open[open.FlowId] = open;
      // Begin is sent only if the token says it was not yet emitted, and never for deferred
      // downloads.
      if (!deferredDownload && !open.Emitted) {
        EmitBegin(open);
        open.Emitted = true;
      }
      Export();
      return true;
    }

    public void Arm(string pathOrId) {
      var r = CtaRegistry.ResolveLanding(pathOrId, null);
      // Only content landings in the sheet-music, exercise or lesson flows arm; anything else
      // clears the arm.
      if (r.Kind != CtaLandingKind.Content) { _arm = null; return; }
      if (r.Flow != "sheet-music" && r.Flow != "exercise" && r.Flow != "lesson") { _arm = null; return; }
      _arm = new Armed { Flow = r.Flow, ContentId = r.ContentId, Entry = "/" + r.ContentId };
    }

    public bool AttemptAccepted() {
      if (_arm == null) return false;
      if (_arm.Flow != "sheet-music" && _arm.Flow != "exercise") return false;
      // With restart set, each new attempt on the same content supersedes the previous accepted
      // attempt and begins a new flow.
      return Accept(_arm.Flow, _arm.ContentId, _arm.Entry, "attempt_start", true);
    }

    public bool AttemptCompleted() {
      if (_arm == null) return false;
      if (_arm.Flow != "sheet-music" && _arm.Flow != "exercise") return false;
      return Complete(_arm.Flow, _arm.ContentId, "attempt_complete");
    }

    public string AttemptCompletionOutcome() {
      if (_arm == null) return "missing_arm";
      // "unknown" here means a lesson arm, which the lesson step methods handle instead.
      if (_arm.Flow != "sheet-music" && _arm.Flow != "exercise") return "unknown";
      bool paired;
      return CompleteOutcome(_arm.Flow, _arm.ContentId, "attempt_complete", out paired);
    }

    public string LessonStepCompletionOutcome(string lessonId) {
      bool paired;
      // LessonContent adds the "lessons/" prefix, so " /scales/ " becomes "lessons/scales".
      return CompleteOutcome("lesson", LessonContent(lessonId), "lesson_step_complete", out paired);
    }

    public bool LessonStarted(string lessonId) {
      string content;
      if (!CtaFlows.TryContentId(LessonContent(lessonId), out content)) return false;
      // Arms the lesson before accepting, even when Accept then declines a duplicate start.
      _arm = new Armed { Flow = "lesson", ContentId = content, Entry = "/" + content };
      return Accept("lesson", content, "/" + content, "lesson_start");
    }

    public bool LessonStepCompleted(string lessonId) {
      string content;
      if (!CtaFlows.TryContentId(LessonContent(lessonId), out content)) return false;
      return Complete("lesson", content, "lesson_step_complete");
    }

    public void MetronomeBeat(bool running) {
      if (!running) { MetronomeStopped(); return; }
      // Settling before the audible flag changes credits elapsed time under the previous audible
      // state.
      Settle(_now());
      var audible = running && _foreground;
      var open = Find("metronome", "tools/metronome");
      if (!audible) { if (open != null) open.Audible = false; return; }
      // After a metronome flow completes, further beats are ignored until the metronome stops.
      if (_metronomeInvocationCompleted) return;
      open = Tool("metronome", "tools/metronome", "/tools/metronome", "beat");
      if (open == null) return;
      open.Audible = true;
      open.Interactions++;
      open.Beats++;
      MaybeThreshold(open);
    }

    public void MetronomeStopped() {
      Settle(_now());
      _metronomeInvocationCompleted = false;
      var open = Find("metronome", "tools/metronome");
      if (open != null) open.Audible = false;
    }

    public void NoteOn() {
      Settle(_now());
      // Notes played in the background neither count nor start a flow.
      if (!_foreground) return;
      var open = Tool("virtual_piano", "tools/virtual-piano", "/tools/virtual-piano", "note_on");
      if (open == null) return;
      open.Interactions++;
      open.Notes++;
      MaybeThreshold(open);
    }

    public void Chord(int notes, bool valid, bool user) {
      // Only user-made changes count, and this path has no foreground check.
      if (!user) return;
      Settle(_now());
      var open = Tool("chord_finder", "tools/chord-finder", "/tools/chord-finder", "key_change");
      if (open == null) return;
      open.Interactions++;
      // Notes holds the current chord size, not a running total.
      open.Notes = notes;
      // A valid chord of three or more notes finishes the flow at once, without any active time.
      if (valid && notes >= 3) Finish(open, "threshold");
    }

    public void CircleKey(string key, bool isDefault) {
      if (isDefault || string.IsNullOrWhiteSpace(key)) return;
      Settle(_now());
      if (!_foreground) return;
      var open = Tool("circle_of_fifths", "tools/circle-of-fifths", "/tools/circle-of-fifths", "key_change");
      if (open == null) return;
      open.Interactions++;
      // Keys is a set, so revisiting a key does not count toward the three distinct keys needed.
      open.Keys.Add(key);
      MaybeThreshold(open);
    }

    public bool DownloadAccepted(string contentId, string entryPath)
      => Accept("download", contentId, entryPath, "download");

    public bool DownloadHandoff(string contentId, bool success) {
      if (!success) return false;
      return Complete("download", contentId, "download");
    }

    public bool VideoStarted(string contentId, string entryPath, bool primary) {
      if (!primary) return false;
      return Accept("hero_video", contentId, entryPath, "video_start");
    }

    public bool VideoFinished(string contentId, bool primary) {
      if (!primary) return false;
      return Complete("hero_video", contentId, "video_complete");
    }

    public bool AccountSubmitted(string entryPath)
      => Accept("account", "account/signup", entryPath, "signup");

    public bool AccountSignedUp()
      => Complete("account", "account/signup", "sign_up");

    public bool PromptPresented(string flow) {
      // Each prompt flow maps to a fixed content id; any other flow returns false.
      if (flow == "ear_training") return Accept(flow, "exercises/ear-training", "/exercises/ear-training", "prompt");
      if (flow == "sight_reading") return Accept(flow, "exercises/sight-reading", "/exercises/sight-reading", "prompt");
      return false;
    }

    public bool RoundCompleted(string flow) {
      if (flow == "ear_training") return Complete(flow, "exercises/ear-training", "round");
      if (flow == "sight_reading") return Complete(flow, "exercises/sight-reading", "round");
      return false;
    }

    /// <summary>
    /// Returns the live flow for a tool, starting an accepted one through Accept when none exists,
    /// or null when the input is rejected.
    /// </summary>
    Open Tool(string flow, string content, string entry, string trigger) {
      var open = Find(flow, content);
      if (open != null && !open.Completed) return open;
      // Accept also returns false after it takes over an unaccepted flow such as a selection, so
      // the flow is looked up again before this is treated as a failure.
      if (!Accept(flow, content, entry, trigger)) {
        open = Find(flow, content);
        if (open == null || open.Completed) return null;
      }
      return Find(flow, content);
    }

    void MaybeThreshold(Open open) {
      if (open.Completed) return;
      var complete = false;
      // For example, a metronome flow with 20 beats and 45000 ms stays open; once Settle credits
      // 15000 ms more, it reaches 60000 ms and finishes with reason "threshold".
      if (open.Flow == "metronome") complete = open.ActiveMs >= 60000 && open.Beats >= 16;
      else if (open.Flow == "virtual_piano") complete = open.ActiveMs >= 60000 && open.Notes >= 12;
      else if (open.Flow == "circle_of_fifths") complete = open.ActiveMs >= 30000 && open.Keys.Count >= 3;
      if (complete) Finish(open, "threshold");
    }

    void Settle(DateTime now) {
      if (!_cursorSet) { _cursor = now; _cursorSet = true; return; }
      // The delta is truncated to whole milliseconds, and the cursor moves even when nothing is
      // credited, so background or backward time is skipped rather than credited later.
      var delta = (long)(now - _cursor).TotalMilliseconds;
      _cursor = now;
      if (delta <= 0 || !_foreground) return;
      foreach (var open in _open.Values) {
        if (open.Completed || open.Superseded || !open.Begun || !Accrues(open)) continue;
        open.ActiveMs += delta;
        MaybeThreshold(open);
      }
    }

    bool Accrues(Open open) {
      // The metronome gains time only while audible; the virtual piano and circle of fifths always
      // gain time; other flows never do and finish by explicit events.
      if (open.Flow == "metronome") return open.Audible;
      return open.Flow == "virtual_piano" || open.Flow == "circle_of_fifths";
    }

    void Start(string flow, string content, string entry, string trigger, bool begun, bool accepted) {
      var open = new Open {
        Flow = flow,
        ContentId = content,
        FlowId = Guid.NewGuid().ToString("N"),
        EntryPath = entry,
        Trigger = trigger,
        Begun = begun,
        Accepted = accepted
      };
      _open[open.FlowId] = open;
      if (begun) EmitBegin(open);
      // Emitted matches begun and is carried in the token, so an importer knows not to resend
      // begin.
      open.Emitted = begun;
      Export();
    }

    string Finish(Open open, string reason) {
      if (open.Completed) return "already_completed";
      // Settling can itself cross a threshold and finish this flow, hence the second check;
      // settling first also makes the emitted ActiveMs current.
      Settle(_now());
      if (open.Completed) return "already_completed";
      // Marked completed before emitting, so the flow is already out of Current for the export
      // that follows.
      open.Completed = true;
      if (open.Flow == "metronome") _metronomeInvocationCompleted = true;
      var outcome = _emit("cta_complete", Params(open, reason));
      Export();
      return outcome;
    }

    void EmitBegin(Open open) => _emit("cta_begin", Params(open, null));

    /// <summary>
    /// The record gets a new id and is not stored in _open, so AlreadyCompleted never sees it and a
    /// repeated unpaired completion emits again.
    /// </summary>
    string EmitUnpaired(string flow, string content, string reason) {
      var open = new Open {
        Flow = flow,
        ContentId = content,
        FlowId = Guid.NewGuid().ToString("N"),
        EntryPath = "/" + content,
        Trigger = reason,
        Begun = false
      };
      return _emit("cta_complete", Params(open, reason));
    }

    /// <summary>
    /// Begin events (null reason) carry no ActiveMs or Interactions; completion events carry both.
    /// </summary>
    static CtaParams Params(Open open, string reason)
      => new CtaParams {
        Flow = open.Flow,
        FlowId = open.FlowId,
        ContentId = open.ContentId,
        EntryPath = open.EntryPath,
        Trigger = open.Trigger,
        ActiveMs = reason == null ? (long?)null : open.ActiveMs,
        Interactions = reason == null ? (int?)null : open.Interactions,
        CompletionReason = reason
      };

    bool AlreadyCompleted(string flow, string content) {
      foreach (var open in _open.Values) {
        if (open.Completed && open.Flow == flow && open.ContentId == content) return true;
      }
      return false;
    }

    Open Find(string flow, string content) {
      Open found = null;
      foreach (var open in _open.Values) {
        if (open.Superseded || open.Completed || open.Flow != flow || open.ContentId != content) continue;
        found = open;
      }
      return found;
    }

    /// <summary>
    /// Returns the most recent live begun flow, which Progress counts on and Export and ExportCarry
    /// serialize.
    /// </summary>
    Open Current() {
      Open current = null;
      foreach (var open in _open.Values) {
        if (open.Superseded || open.Completed || !open.Begun) continue;
        current = open;
      }
      return current;
    }

    bool Prepare(string flow, string contentId, string entryPath, out string content, out string entry) {
      content = "";
      entry = "/";
      if (!CtaFlows.IsFlow(flow) || !CtaFlows.TryContentId(contentId, out content)) return false;
      if (!CtaFlows.TryEntryPath(entryPath, out entry)) return false;
      return true;
    }

    void Export() => OnExported?.Invoke(ExportToken(Current()));

    static string ExportToken(Open open) {
      if (open == null) return null;
      // Seven tab-joined fields: version "1", flow, content, FlowId, entry, trigger, and "1" or
      // "0" for the emitted flag.
      return "1\t" + open.Flow + "\t" + open.ContentId + "\t" + open.FlowId + "\t" + open.EntryPath + "\t" + open.Trigger + "\t" + (open.Emitted ? "1" : "0");
    }

    static bool TryParse(string token, out Parsed parsed) {
      parsed = default(Parsed);
      if (string.IsNullOrEmpty(token)) return false;
      var parts = token.Split('\t');
      // Anything but exactly seven fields with version "1" is rejected, so a tab inside any field
      // also makes the token fail.
      if (parts.Length != 7 || parts[0] != "1") return false;
      string content;
      if (!CtaFlows.IsFlow(parts[1]) || !CtaFlows.TryContentId(parts[2], out content)) return false;
      // Only the FlowId length is checked, matching the 32 characters of Guid "N" format; the
      // trigger is not validated.
      if (parts[3].Length != 32) return false;
      string entry;
      if (!CtaFlows.TryEntryPath(parts[4], out entry)) return false;
      parsed = new Parsed {
        Flow = parts[1],
        Content = content,
        FlowId = parts[3],
        Entry = entry,
        Trigger = parts[5],
        Emitted = parts[6] == "1"
      };
      return true;
    }

    static bool Within(string currentPath, string content) {
      string path;
      if (!CtaFlows.TryEntryPath(currentPath, out path)) return false;
      var trimmed = path.Substring(1);
      // A "/" must follow the content, so a content id that is only a prefix of a longer segment
      // does not match.
      return trimmed == content || trimmed.StartsWith(content + "/", StringComparison.Ordinal);
    }

    static bool KeptHere(bool deferredDownload, string currentPath, string content) {
      if (!deferredDownload) return Within(currentPath, content);
      string path;
      return CtaFlows.TryEntryPath(currentPath, out path) && path == "/install";
    }

    static string LessonContent(string lessonId) {
      if (string.IsNullOrWhiteSpace(lessonId)) return "";
      // Strips whitespace and surrounding slashes and adds "lessons/" unless it is already there.
      var id = lessonId.Trim().Trim('/');
      return id.StartsWith("lessons/", StringComparison.Ordinal) ? id : "lessons/" + id;
    }

    sealed class Armed {
      public string Flow = "";
      public string ContentId = "";
      public string Entry = "/";
    }

    /// <summary>
    /// Completed and superseded flows stay in _open, so AlreadyCompleted can still find finished
    /// ones.
    /// </summary>
    sealed class Open {
      /// <summary>
      /// False only for deferred downloads restored by ImportCarry, which stay out of Current until
      /// Accept begins them.
      /// </summary>
      public bool Begun;
      public bool Accepted;
      public bool Emitted;
      public bool Completed;
      /// <summary>
      /// Set when a restart replaces an accepted flow; no completion is emitted for it.
      /// </summary>
      public bool Superseded;
      public bool Audible;
      public int Interactions;
      public int Beats;
      public int Notes;
      public long ActiveMs;
      public string Flow = "";
      public string ContentId = "";
      public string FlowId = "";
      public string EntryPath = "/";
      public string Trigger = "";
      public readonly HashSet<string> Keys = new HashSet<string>();
    }

    struct Parsed {
      public string Flow;
      public string Content;
      public string FlowId;
      public string Entry;
      public string Trigger;
      public bool Emitted;
    }
  }
}
