/*
 * Runs a page where the user records piano input from an on-screen keyboard or one MIDI device
 * into a composition session, sees it engraved as notation and labels the chord being held. While
 * a take runs, note and control-change messages become DryWetMidi events that go through the
 * recording stream into the session's recorder. Two scheduled tickers drive the page once it is
 * visible: one every 100 ms advances the score, count-in clicks, status text, rendering and
 * autosave, and one every 15 ms feeds due backing events to the backing player. Time is measured
 * from realtimeSinceStartup at record start and frozen in _stoppedAt once stopped. OnBecameVisible
 * subscribes to devices and preferences, and OnBecameHidden and Dispose undo that work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Audio.Instruments;
using Audio.Midi.VirtualKeyboard;
using Audio.Synths;
using Components.EngravedDocument;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Lib;
using Lib.Behaviours;
using Lib.UI;
using Melanchall.DryWetMidi.Common;
using Melanchall.DryWetMidi.Core;
using Pages.Admin;
using Pages.Play.InfiniteScroll;
using Veldetro.Core.Engraving;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Composition;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Sounds;
using Veldetro.Core.Sounds.Backing;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Midi;
using Veldetro.Midi.Songs;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play
{
/// <summary>
/// Owns one composition session for the page's lifetime; the recorder, stream, tickers and backing
/// all read and write that same session.
/// </summary>
public class PianoChordFinderController : TuneUiController
{
  private readonly Label _chordLbl;
  private readonly Button _instructionsBtn;
  private readonly Dictionary<string, InstrumentDevice> _devices = new();
  private readonly CompositionSession _music = new();
  private readonly VirtualKeyboardController _virtualKeyboard;
  private readonly VisualElement _noInstruments;
  private readonly VisualElement _freePlay;
  private readonly Label _status = new();
  private readonly EngravedDocument _document = new();
  /// <summary>
  /// Semitones pressed on the on-screen keyboard and still held on the prompt synth, so hiding or
  /// disposing can release each one and stray releases can be ignored.
  /// </summary>
  private readonly HashSet<short> _virtualSounding = new();
  private readonly Label _backingVolume = new();
  private readonly Toggle _backingEnabled = new("Backing") { name = "composition-backing" };
  /// <summary>
  /// The device that sent the first MIDI event after this was null; events from any other device
  /// are turned away until it disconnects or the page hides.
  /// </summary>
  private InstrumentDevice _currentDevice;
  private readonly NoteTracker _noteTracker;
  private float _recordStart;
  private readonly CompositionRecordingStream _stream;
  private readonly TextField _title;
  private EngravedDocumentStage _stage;
  private readonly IVisualElementScheduledItem _ticker;
  /// <summary>
  /// _rendering stops RenderScore runs from overlapping, _needsRender asks the next tick to redraw,
  /// and _playing marks a running Playback so a second press cancels it.
  /// </summary>
  private bool _rendering, _needsRender, _playing;
  /// <summary>
  /// While recording this is wall-clock seconds since Record, e.g. started at 12.0 and now 15.5
  /// gives 3.5; otherwise it is the frozen stop time.
  /// </summary>
  private double _Elapsed => _music.Recorder.Recording
    ? Time.realtimeSinceStartup - _recordStart : _stoppedAt;
  /// <summary>
  /// True during a take or while the recorder still holds events, so tempo, meter, key, grid and
  /// count-in can change only after stopping and undoing until no events remain.
  /// </summary>
  private bool _SettingsLocked => _music.Recorder.Recording ||
    _music.Recorder.Events.Count > 0;
  private double _stoppedAt;
  /// <summary>
  /// Last count-in beat that was clicked, so Tick sounds each beat once instead of on every 100 ms
  /// pass.
  /// </summary>
  private int _countInBeat;
  private CancellationTokenSource _playback;
  private readonly IVisualElementScheduledItem _bandTicker;

  /// <summary>
  /// Builds the controls in display order, then looks up the elements from the loaded tree and
  /// wires keyboard and recording objects to the shared session.
  /// </summary>
  public PianoChordFinderController(
    IZContext context,
    VisualElement root) : base(context, root)
  {
    root.Add(new Label
    {
      text = "Record with the on-screen piano or a MIDI keyboard. The notation uses "
        + "the time signature and tempo you choose. It does not detect the key or "
        + "the rhythm. A free account can keep the piece private and download "
        + "MusicXML, PDF, or MIDI."
    });
    root.Add(Labeled("composition-record", "Record", Record));
    root.Add(Labeled("composition-stop", "Stop", Stop));
    root.Add(Labeled("composition-undo", "Undo", Undo));
    root.Add(Labeled("composition-count-in", "Count-in", CountIn));
    root.Add(Labeled("composition-identify", "Identify chords", Identify));
    _title = new TextField("Title") { name = "composition-title", maxLength = 128 };
    _title.RegisterValueChangedCallback(e => _music.Title = e.newValue);
    root.Add(_title);
    root.Add(Labeled("composition-save-draft", "Save draft", () => Save(false).Forget()));
    root.Add(Labeled("composition-keep-privately", "Keep privately", () => Save(true).Forget()));
    root.Add(Labeled("composition-signup", "Create free account", () => Signup().Forget()));
    foreach (CompositionFormat format in new[]
    {
      CompositionFormat.MusicXml,
      CompositionFormat.Pdf,
      CompositionFormat.Midi
    })
    {
      // Copies the loop value so each download button's closure keeps its own format.
      CompositionFormat selected = format;
      root.Add(Labeled("composition-download-" + format.ToString().ToLowerInvariant(),
        "Download " + format, () => Download(selected).Forget()));
    }

    _noInstruments = this.Q<VisualElement>("noInstruments", null);
    _freePlay = this.Q<VisualElement>("freePlay", null);
    _noteTracker = new NoteTracker(Context);
    _virtualKeyboard = new VirtualKeyboardController(Context,
      this.Q<VisualElement>("virtualKeyboard", null));
    // The stream writes into the same recorder the session exposes, so events it applies show up
    // in _music.Recorder.Events.
    _stream = new CompositionRecordingStream(Context, _music.Recorder);
    _virtualKeyboard.OnNotePressed += OnVirtualDown;
    _virtualKeyboard.OnNoteReleased += OnVirtualUp;
    _chordLbl = this.Q<Label>("chordLbl", null);
    _instructionsBtn = this.Q<Button>("instructionsBtn", null);
    AddButtonCallback(_instructionsBtn, OnClickedInstructions);
    root.Add(Labeled("composition-playback", "Play recording", () => Playback().Forget()));
    var fields = new VisualElement
    {
      style = { flexDirection = FlexDirection.Row, flexWrap = Wrap.Wrap }
    };
    AddNumber(fields, "Tempo", (int)_music.Recorder.Settings.Bpm,
      value => _music.Recorder.Settings.Bpm = value);
    // Clamps before the ushort cast so out-of-range input cannot wrap, e.g. 70000 becomes 65535
    // and -3 becomes 0.
    AddNumber(fields, "Beats per bar", 4,
      value => _music.Recorder.Settings.Numerator = (ushort)Math.Min(65535, Math.Max(0, value)));
    AddNumber(fields, "Beat unit", 4,
      value => _music.Recorder.Settings.Denominator = (ushort)Math.Min(65535, Math.Max(0, value)));
    AddNumber(fields, "Key fifths (-7 to 7)", 0, value => _music.Recorder.Settings.Fifths = value);
    // Starts at index 1, "Sixteenth".
    var grid = new DropdownField("Grid", new List<string> { "None", "Sixteenth", "Eighth", "Quarter" }, 1);
    grid.RegisterValueChangedCallback(e =>
    {
      // Restores the old choice without notifying so this handler is not entered again by its own
      // revert.
      if (_SettingsLocked)
      {
        grid.SetValueWithoutNotify(e.previousValue);
        _music.Notice = "Stop and undo before changing settings.";
        return;
      }
      // Maps the choice to the recorder's quantize value: None 0, Sixteenth 32, Eighth 64, Quarter
      // 128, each coarser grid doubling the previous one.
      _music.Recorder.Settings.Quantize = e.newValue == "None" ? 0
        : e.newValue == "Sixteenth" ? 32 : e.newValue == "Eighth" ? 64 : 128;
    });
    fields.Add(grid);
    root.Add(fields);
    root.Add(BackingRow());
    root.Add(new Label("One take: 10 minutes, 10,000 events, 256 measures and two piano staves."));
    root.Add(_status);
    root.Add(_document);
    // Both tickers start paused and are only resumed in OnBecameVisible.
    _ticker = root.schedule.Execute(Tick).Every(100);
    _ticker.Pause();
    _bandTicker = root.schedule.Execute(BandTick).Every(15);
    _bandTicker.Pause();
  }

  /// <summary>
  /// Set when a page becomes visible and cleared on hide or dispose only if they still point at
  /// this instance, so another page that took over is not cleared.
  /// </summary>
  public static VirtualKeyboardController ShownKeyboard { get; private set; }
  public static PianoChordFinderController Shown { get; private set; }

  private VisualElement BackingRow()
  {
    var row = new VisualElement
    {
      style = { flexDirection = FlexDirection.Row, flexWrap = Wrap.Wrap }
    };
    var progression = new DropdownField("Progression",
      CompositionBacking.ProgressionChoices.ToList(),
      CompositionBacking.ProgressionIndex(_music.Recorder.Settings.ProgressionId)) { name = "composition-progression" };
    var style = new DropdownField("Style",
      CompositionBacking.StyleChoices.ToList(),
      CompositionBacking.StyleIndex(_music.Recorder.Settings.StyleId)) { name = "composition-style" };
    // Lets the two dropdowns shrink below their content width, including the inner input element,
    // so long choices do not push the row wider than its parent.
    foreach (DropdownField field in new[] { progression, style })
    {
      VisualElement element = field;
      element.style.minWidth = 0;
      element.style.maxWidth = Length.Percent(100);
      element.style.flexShrink = 1;
      element.Q(null, "unity-base-field__input").style.minWidth = 0;
    }
    progression.RegisterValueChangedCallback(e =>
    {
      // ChooseBacking keeps the current style and returns false when the change is refused, in
      // which case the dropdown snaps back to its previous value.
      if (!_music.ChooseBacking(
        CompositionBacking.ProgressionAt(progression.index),
        _music.Recorder.Settings.StyleId))
      {
        progression.SetValueWithoutNotify(e.previousValue);
        return;
      }
      PrepareBand();
    });
    style.RegisterValueChangedCallback(e =>
    {
      if (!_music.ChooseBacking(_music.Recorder.Settings.ProgressionId,
        CompositionBacking.StyleAt(style.index)))
      {
        style.SetValueWithoutNotify(e.previousValue);
        return;
      }
      PrepareBand();
    });
    _backingEnabled.RegisterValueChangedCallback(e =>
    {
      _music.BackingSettings.Enabled = e.newValue;
      SaveBackingPreferences();
    });
    row.Add(progression);
    row.Add(style);
    row.Add(_backingEnabled);
    // Volume moves in steps of 0.1; SaveBackingPreferences normalizes it before it is stored or
    // shown.
    row.Add(Labeled("composition-backing-quieter", "Quieter",
      () => { _music.BackingSettings.Volume -= .1; SaveBackingPreferences(); }));
    row.Add(Labeled("composition-backing-louder", "Louder",
      () => { _music.BackingSettings.Volume += .1; SaveBackingPreferences(); }));
    _backingVolume.tooltip = "Backing volume";
    row.Add(_backingVolume);
    return row;
  }

  /// <summary>
  /// Normalizes first so the stored preferences, the volume label and the session notification all
  /// see the same values, then rebuilds the backing plan.
  /// </summary>
  private void SaveBackingPreferences()
  {
    _music.BackingSettings.Normalized();
    Tune.Me.Prefs.Backing = _music.BackingSettings;
    _backingVolume.text = CompositionBacking.VolumeText(_music.BackingSettings);
    _music.BackingPreferencesChanged(Context, Tune.Events);
    PrepareBand();
  }

  /// <summary>
  /// The session may have no plan and the backing player may not exist yet; in either case nothing
  /// is prepared.
  /// </summary>
  private void PrepareBand()
  {
    var plan = _music.EnsureBackingPlan(Context);
    if (plan != null)
    {
      var backing = Tune.AudioVideo.Backing;
      if (backing != null)
      {
        backing.Prepare(plan).Forget();
      }
    }
  }

  /// <summary>
  /// While recording with a backing, plays the events due at the current elapsed time; otherwise
  /// any held backing notes are let go.
  /// </summary>
  private void BandTick()
  {
    double now = _Elapsed;
    if (_music.Recorder.Recording && _music.Backing != null)
    {
      Tune.AudioVideo.Backing?.Play(_music.DueBacking(Context, now), now);
      return;
    }
    ReleaseBand();
  }

  private void ReleaseBand()
  {
    // ReleaseAll is only sent when the session reports that the band had something to release, so
    // idle ticks every 15 ms send nothing.
    if (_music.ReleaseBand())
    {
      Tune.AudioVideo.Backing?.ReleaseAll();
    }
  }

  /// <summary>
  /// Shares the grid dropdown's lock rule: a locked edit is reverted silently and a notice explains
  /// why.
  /// </summary>
  private void AddNumber(VisualElement parent, string label, int initial,
    Action<int> apply)
  {
    // The second argument caps how many characters can be typed into the field.
    var field = new IntegerField(label, 1000) { value = initial };
    field.style.maxWidth = 180;
    field.RegisterValueChangedCallback(e =>
    {
      if (_SettingsLocked)
      {
        field.SetValueWithoutNotify(e.previousValue);
        _music.Notice = "Stop and undo before changing settings.";
        return;
      }
      apply(e.newValue);
    });
    parent.Add(field);
  }

  private void OnClickedInstructions()
  {
    Navigator.OpenHelpPage("hardware");
  }

  protected override void OnBecameVisible()
  {
    base.OnBecameVisible();
    // Reloads backing settings from preferences each time the page shows and mirrors them into the
    // toggle and volume label without firing their callbacks.
    _music.BackingSettings = Tune.Me.Prefs.Backing.Copy();
    _backingEnabled.SetValueWithoutNotify(_music.BackingSettings.Enabled);
    _backingVolume.text = CompositionBacking.VolumeText(_music.BackingSettings);
    _ticker.Resume();
    _bandTicker.Resume();
    _virtualKeyboard.IsVisible = true;
    ShownKeyboard = _virtualKeyboard;
    Shown = this;
    // Range(48, 37) yields semitones 48 through 84, three octaves plus one note, as hints; only
    // middle C, 60, is clickable.
    _virtualKeyboard.ShowHintNotes(null, Enumerable.Range(48, 37)
      .Select(n => NotePitch.FromSemitoneNumber(Context, (short)n)).ToArray());
    _virtualKeyboard.ShowClickableNotes(new[]
    {
      NotePitch.FromSemitoneNumber(Context, 60)
    });
    // Rebuilds the device map from what is connected now, then listens for devices that connect or
    // drop later.
    _devices.Clear();
    foreach (InstrumentDevice device in Tune.AudioVideo.Instruments.ConnectedMidiDevices)
    {
      OnInstrumentReady(device);
    }
    Tune.AudioVideo.Instruments.OnDeviceReady.AddListener(OnInstrumentReady);
    Tune.AudioVideo.Instruments.OnDeviceDisconnected.AddListener(OnInstrumentDisconnected);
  }

  protected override void OnBecameHidden()
  {
    // Stops any take first so the recorder and backing are settled before tickers pause and
    // listeners are removed.
    Stop();
    _ticker.Pause();
    _bandTicker.Pause();
    _playback?.Cancel();
    _virtualKeyboard.Close();
    if (ShownKeyboard == _virtualKeyboard)
    {
      ShownKeyboard = null;
    }
    if (Shown == this)
    {
      Shown = null;
    }
    // Releases every on-screen note still sounding, since the keyboard is closed and will not send
    // their releases.
    foreach (short p in _virtualSounding)
    {
      Tune.AudioVideo.Prompt?.Synth.ReleaseNote(p, 0);
    }
    _virtualSounding.Clear();
    _stage?.Clear();
    _document.SetPages(Array.Empty<Texture>());
    foreach (var kvp in _devices)
    {
      kvp.Value.OnMidiEventReceived.RemoveListener(OnMidiEventReceived);
    }
    _devices.Clear();
    Tune.AudioVideo.Instruments.OnDeviceReady.RemoveListener(OnInstrumentReady);
    _currentDevice = null;
    Tune.AudioVideo.Instruments.OnDeviceDisconnected.RemoveListener(OnInstrumentDisconnected);
    base.OnBecameHidden();
  }

  private void OnInstrumentReady(InstrumentDevice device)
  {
    // Keyed by instrument id; a repeat ready event for the same id is ignored so the listener is
    // not added twice.
    if (!_devices.ContainsKey(device.Instrument.Id))
    {
      device.OnMidiEventReceived.AddListener(OnMidiEventReceived);
      _devices[device.Instrument.Id] = device;
    }
  }

  private void OnInstrumentDisconnected(InstrumentDevice device)
  {
    if (_devices.ContainsKey(device.Instrument.Id))
    {
      device.OnMidiEventReceived.RemoveListener(OnMidiEventReceived);
      _devices.Remove(device.Instrument.Id);
      // Losing the active device ends the take and frees the slot so another device can be used.
      if (_currentDevice == device)
      {
        Stop();
        _currentDevice = null;
        _music.Notice = "MIDI disconnected. The take was stopped.";
      }
    }
  }

  private void OnMidiEventReceived(InstrumentDevice device, IMidiEvent midiEvent)
  {
    // The device is claimed before the visibility check, so a hidden page can still claim the
    // first device that sends.
    if (_currentDevice == null)
    {
      _currentDevice = device;
    }
    else if (_currentDevice != device)
    {
      if (_music.Recorder.Recording)
      {
        // A second device's message is logged as unsupported in the take only while recording;
        // otherwise it is dropped silently.
        _music.ShowCapture(_music.Recorder.Unsupported(
          "Record one MIDI device at a time.", _Elapsed));
      }
      return;
    }
    if (!IsVisible) return;
    if (_music.Recorder.Recording)
    {
      // Only note-on, note-off and control change (status 0xB0) are translated; any other message
      // becomes null and is recorded as an unsupported entry instead.
      MidiEvent message = midiEvent.IsNoteOn
        ? new NoteOnEvent((SevenBitNumber)midiEvent.NoteNumber,
          (SevenBitNumber)midiEvent.Velocity)
        : midiEvent.IsNoteOff
          ? new NoteOffEvent((SevenBitNumber)midiEvent.NoteNumber,
            (SevenBitNumber)midiEvent.Velocity)
          : midiEvent.Command == 0xB0
            ? new ControlChangeEvent((SevenBitNumber)midiEvent.Data1,
              (SevenBitNumber)midiEvent.Data2)
            : null;
      _music.ShowCapture(message == null
        ? _music.Recorder.Unsupported("MIDI message " + midiEvent.Command +
          " is not supported.", _Elapsed)
        : _stream.Apply(message, _Elapsed));
    }
    // A note-on with velocity 0 counts as a release; messages that are neither on nor off return
    // before the chord label changes.
    if (midiEvent.IsNoteOn && midiEvent.Velocity > 0)
    {
      _noteTracker.OnNotePressed(midiEvent.NoteNumber);
    }
    else if (midiEvent.IsNoteOff || midiEvent.IsNoteOn)
    {
      _noteTracker.OnNoteReleased(midiEvent.NoteNumber);
    }
    else
    {
      return;
    }
    _chordLbl.text = _noteTracker.GetDescription();
    // The instructions button hides for good once any note has been played.
    VisualElements.SetDisplayHidden(_instructionsBtn, true);
  }

  private static Button Labeled(string name, string label, Action action)
  {
    return new Button(action) { name = name, text = label };
  }

  private void Record()
  {
    // Cancels playback so a recording does not start over notes still sounding from it.
    _playback?.Cancel();
    if (_music.StartRecording())
    {
      // Timing, count-in and stream state are reset only when the session actually started a take.
      _recordStart = Time.realtimeSinceStartup;
      _countInBeat = 0;
      _stream.StartRecording(true);
      PrepareBand();
      ZContexts.Information(Log, "[COMPOSITION] record started");
    }
  }

  private void Stop()
  {
    if (_music.Recorder.Recording)
    {
      // Captures elapsed time before StopRecording, since once Recording turns false _Elapsed
      // returns the old _stoppedAt instead of the real end.
      _stoppedAt = _Elapsed;
      _music.StopRecording(_stoppedAt);
      _stream.StopRecording();
      if (_music.UpdateScore(Context, _stoppedAt, true))
      {
        _needsRender = true;
      }
      ZContexts.Information(Log, "[COMPOSITION] record stopped events={events}",
        _music.Recorder.Events.Count);
    }
    ReleaseBand();
  }

  private void Undo()
  {
    // Stops first so an active take is closed before the last step is undone, then re-scores at
    // the stop time and always redraws.
    Stop();
    _music.Recorder.Undo();
    _music.UpdateScore(Context, _stoppedAt, true);
    _needsRender = true;
  }

  private void CountIn()
  {
    if (_SettingsLocked)
    {
      _music.Notice = "Stop and undo before changing settings.";
      return;
    }
    // Toggles between no count-in and one bar; any other value also becomes 0.
    _music.Recorder.Settings.CountInMeasures =
      _music.Recorder.Settings.CountInMeasures == 0 ? 1 : 0;
  }

  private void Identify()
  {
    _music.ToggleIdentification();
  }

  /// <summary>
  /// finalize is false for "Save draft" and true for "Keep privately"; failures become the page
  /// notice and log only the exception type.
  /// </summary>
  private async UniTask Save(bool finalize)
  {
    try
    {
      CompositionSaved saved = await _music.Save(Context, finalize);
      var identity = Context.GetRequiredService<IIdentityStore>();
      ZContexts.Information(Log,
        "[COMPOSITION] save {kind:l} finalize={finalize} score={score:l} revision={revision} owner={owner:l}",
        saved?.Kind ?? "none", finalize, saved?.ScoreId ?? "", saved?.Revision ?? 0u,
        identity.CurrentZUser?.Id ?? "");
    }
    catch (Exception e)
    {
      _music.Notice = e.Message;
      ZContexts.Warning(Log, "[COMPOSITION] save failed {type:l}", e.GetType().Name);
    }
  }

  private async UniTask Signup()
  {
    try
    {
      string path = await _music.SignupPath(Context);
      // A null path means there is nothing to open; test installs log the path but do not open a
      // browser.
      if (path == null) return;
      ZContexts.Information(Log, "[COMPOSITION] signup return={path:l}", path);
      if (!Tune.IsTestInstall)
      {
        Navigator.OpenWebPage(path);
      }
    }
    catch (Exception e)
    {
      _music.Notice = e.Message;
    }
  }

  public async UniTask<bool> CleanupSmokeDraft()
  {
    // Acts only on test installs, on an existing draft whose title starts with "devtools-".
    if (!Tune.IsTestInstall || _music.DraftId == null ||
      !_music.Title.StartsWith("devtools-", StringComparison.Ordinal)) return false;
    var composition = await Context.BeginRequest<SongsQuery>()
      .GetComposition(_music.DraftId).Execute();
    // Re-reads the composition from the server and deletes only if both id and title still match.
    if (composition.ScoreId != _music.DraftId || composition.Title != _music.Title) return false;
    var tombstone = await Context.BeginRequest<SongsMutation>()
      .ScoreDelete(_music.DraftId).Execute();
    // Counts as done only when the returned tombstone has the same id and a deletion time.
    bool done = tombstone.Id == _music.DraftId && tombstone.DeletedAt != null;
    if (done) ZContexts.Information(Log, "[COMPOSITION] cleanup tombstoned score={score:l}",
      tombstone.Id);
    return done;
  }

  public async UniTask RestoreDraft(string query)
  {
    // Returns quietly when the query carries no usable draft id.
    if (!CompositionReturn.TryRead(query, out string id, out uint? revision)) return;
    try
    {
      if (await _music.Load(Context, id, revision))
      {
        // Sets the title field without notifying; _stoppedAt takes the loaded piece's length so
        // elapsed time resumes from its end.
        _title.SetValueWithoutNotify(_music.Title);
        _stoppedAt = _music.MusicalSeconds;
        _needsRender = true;
        ZContexts.Information(Log, "[COMPOSITION] restored score={score:l} revision={revision}",
          _music.DraftId, _music.Revision);
      }
    }
    catch (Exception e)
    {
      _music.Notice = e.Message;
    }
  }

  private async UniTask Download(CompositionFormat format)
  {
    try
    {
      // The session supplies each file to this callback, which writes it and reports whether
      // saving succeeded.
      await _music.Download(Context, format, file =>
      {
        bool saved = FileDownload.SaveBytes(file.FileName, file.ContentType,
          file.BodyBase64);
        ZContexts.Information(Log,
          "[COMPOSITION] export {format:l} saved={saved} name={name:l} type={type:l} cache={cache:l}",
          format.ToString(), saved, file.FileName, file.ContentType, file.CacheControl);
        return Task.FromResult(saved);
      });
    }
    catch (Exception e)
    {
      _music.Notice = e.Message;
      ZContexts.Warning(Log, "[COMPOSITION] export {format:l} failed {type:l}",
        format.ToString(), e.GetType().Name);
    }
  }

  public override void RenderData()
  {
    base.RenderData();
    Tune.AudioVideo.Instruments.ConnectedMidiDevices.Any();
    VisualElements.SetDisplayVisible(_noInstruments, false);
    VisualElements.SetDisplayVisible(_freePlay, true);
    // The prompt synth may still be loading; a notice is shown until it exists.
    if (Tune.AudioVideo.Prompt == null)
    {
      _music.Notice = "The piano sound is still loading.";
    }
  }

  private void OnVirtualDown(object sender, NotePitch pitch)
  {
    short number = pitch.ToSemitoneNumber();
    _virtualSounding.Add(number);
    // On-screen presses always use velocity 100 for both sound and recording.
    Tune.AudioVideo.Prompt?.Synth.PressNote(number, 0, 100);
    if (_music.Recorder.Recording)
    {
      _music.ShowCapture(_stream.Apply(new NoteOnEvent((SevenBitNumber)(byte)number,
        (SevenBitNumber)100), _Elapsed));
    }
    _noteTracker.OnNotePressed((byte)number);
    _chordLbl.text = _noteTracker.GetDescription();
  }

  private void OnVirtualUp(object sender, NotePitch pitch)
  {
    short number = pitch.ToSemitoneNumber();
    // Ignores releases for notes not pressed here, such as after hiding already released and
    // cleared them.
    if (!_virtualSounding.Remove(number)) return;
    Tune.AudioVideo.Prompt?.Synth.ReleaseNote(number, 0);
    if (_music.Recorder.Recording)
    {
      _music.ShowCapture(_stream.Apply(new NoteOffEvent((SevenBitNumber)(byte)number,
        (SevenBitNumber)0), _Elapsed));
    }
    _noteTracker.OnNoteReleased((byte)number);
    _chordLbl.text = _noteTracker.GetDescription();
  }

  private void Tick()
  {
    if (!IsVisible)
    {
      return;
    }
    if (_music.Recorder.Recording)
    {
      double now = _Elapsed;
      // UpdateScore can end the take on its own, which the next check catches.
      if (_music.UpdateScore(Context, now, false)) _needsRender = true;
      if (!_music.Recorder.Recording)
      {
        // Clamps the stop time to where capture ended, e.g. now 601.2 with capture end 600 gives
        // 600.
        _stoppedAt = Math.Min(now, _music.Recorder.CaptureEndSeconds);
        _stream.StopRecording();
        ReleaseBand();
      }
    }
    // Clicks once per new count-in beat, passing true for beat 1.
    if (_music.CountInBeat > 0 && _music.CountInBeat != _countInBeat)
    {
      _countInBeat = _music.CountInBeat;
      var metronome = Tune.AudioVideo.Metronome;
      if (metronome != null)
      {
        metronome.PlayBeat(_countInBeat == 1).Forget();
      }
    }
    // Status shows, in priority order, the count-in beat, the session notice, the count-in hint,
    // or nothing.
    _status.text = _music.CountInBeat > 0
      ? "Count-in: " + _music.CountInBeat
      : _music.Notice ?? (_music.Recorder.Settings.CountInMeasures > 0
        ? "One-bar count-in enabled." : "");
    if (_needsRender && !_rendering) RenderScore().Forget();
    // Called every tick; the session decides whether a save is due.
    Autosave().Forget();
  }

  private async UniTask Autosave()
  {
    // Skips while a save is running, and logs only when the revision changed.
    if (_music.Saving) return;
    uint revision = _music.Revision;
    try
    {
      await _music.Autosave(Context, DateTime.UtcNow);
      if (_music.Revision != revision)
      {
        var identity = Context.GetRequiredService<IIdentityStore>();
        ZContexts.Information(Log, "[COMPOSITION] autosave score={score:l} revision={revision} owner={owner:l}",
          _music.DraftId, _music.Revision, identity.CurrentZUser?.Id ?? "");
      }
    }
    catch (Exception e)
    {
      _music.Notice = e.Message;
    }
  }

  private async UniTask RenderScore()
  {
    if (_music.Builder == null) return;
    // Creates the stage on first use from the scroll container's prefab, searching inactive
    // objects too.
    if (_stage == null)
    {
      var container = UnityEngine.Object.FindAnyObjectByType<InfiniteScrollContainer>(FindObjectsInactive.Include);
      if (container == null)
      {
        _music.Notice = "The notation renderer is unavailable.";
        return;
      }
      _stage = EngravedDocumentStage.Create(container.containerPrefab);
    }
    _rendering = true;
    // Clears the request before awaiting so score changes during this render ask for another one.
    _needsRender = false;
    try
    {
      var score = _music.Builder.Score;
      int last = score.Parts[0].Staves[0].Measures.Count - 1;
      // Draws at most the last four measures, e.g. 10 measures gives first 6 and last 9.
      int first = Math.Max(0, last - 3);
      await _stage.RenderWindow(Context, score, first, last,
        null, options => _music.Builder.ConfigureWindow(options, first, last));
      // Pages are pushed only if the page is still shown when drawing finishes.
      if (IsVisible)
      {
        _document.SetPages(_stage.Pages.Select(p => p.Texture));
      }
    }
    catch (Exception e)
    {
      _music.Notice = "Notation could not be drawn: " + e.Message;
    }
    finally
    {
      _rendering = false;
    }
  }

  private async UniTask Playback()
  {
    // A second press while playing cancels the running playback instead of starting another.
    if (_playing)
    {
      _playback?.Cancel();
      return;
    }
    if (_music.Recorder.Recording || Tune.AudioVideo.Prompt == null) return;
    // Disposes the finished source before replacing it.
    _playback?.Dispose();
    _playback = new CancellationTokenSource();
    CancellationToken token = _playback.Token;
    _playing = true;
    var sounding = new Dictionary<short, int>();
    float started = Time.realtimeSinceStartup;
    try
    {
      foreach (CompositionPlaybackEvent note in _music.GetPlayback())
      {
        // Waits are measured against wall-clock time since start, so slow frames do not add up as
        // drift.
        int wait = (int)Math.Max(0, (note.Seconds
          - (Time.realtimeSinceStartup - started)) * 1000);
        if (wait > 0) await UniTask.Delay(wait, false,
          PlayerLoopTiming.Update, token);
        token.ThrowIfCancellationRequested();
        if (note.Down)
        {
          // Counts downs per semitone so overlapping notes on one pitch release only on the last
          // up, e.g. two downs on 60 then one up keeps it sounding.
          sounding.TryGetValue(note.Semitone, out int count);
          sounding[note.Semitone] = count + 1;
          Tune.AudioVideo.Prompt!.Synth.PressNote(note.Semitone, 0, note.Velocity);
        }
        else if (sounding.TryGetValue(note.Semitone, out int count))
        {
          if (count > 1) sounding[note.Semitone] = count - 1;
          else
          {
            sounding.Remove(note.Semitone);
            Tune.AudioVideo.Prompt!.Synth.ReleaseNote(note.Semitone, 0);
          }
        }
      }
    }
    catch (OperationCanceledException)
    {
    }
    finally
    {
      // Releases whatever was still held when playback ended or was cancelled.
      foreach (short number in sounding.Keys)
        Tune.AudioVideo.Prompt?.Synth.ReleaseNote(number, 0);
      _playing = false;
    }
  }

  public override void Dispose()
  {
    if (Shown == this) Shown = null;
    if (ShownKeyboard == _virtualKeyboard) ShownKeyboard = null;
    // Repeats the hide cleanup, then also destroys the stage object and unhooks and disposes the
    // keyboard.
    Stop();
    _virtualKeyboard.Close();
    foreach (short number in _virtualSounding)
      Tune.AudioVideo.Prompt?.Synth.ReleaseNote(number, 0);
    _virtualSounding.Clear();
    _ticker.Pause();
    _bandTicker.Pause();
    _playback?.Cancel();
    _stage?.Clear();
    if (_stage != null) UnityEngine.Object.Destroy(_stage.gameObject);
    _virtualKeyboard.OnNotePressed -= OnVirtualDown;
    _virtualKeyboard.OnNoteReleased -= OnVirtualUp;
    _virtualKeyboard.Dispose();
    base.Dispose();
  }
}
}
