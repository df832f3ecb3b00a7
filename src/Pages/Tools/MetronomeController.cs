/*
 * Builds a UI Toolkit metronome panel and drives its clicks from the audio DSP clock. Every
 * control changes a private MetronomeSettings copy through Edit, which normalizes it, saves it to
 * the prefs, restarts the beat clock if the metronome is running, and repaints the readouts. While
 * running, Tick is given the current DSP time. It works out which pattern ticks have fallen due
 * since _origin, hands each one to the metronome synth, and lights the dot for the current beat.
 * Every button is kept in _buttons, so that when the panel's geometry changes a 36-pixel minimum
 * height can be converted into panel units.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Lib.UI;
using IZ.Core.Contexts;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Tools;
using Veldetro.Core.Sounds.Metronome;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Tools
{
    /// <summary>
    /// The metronome panel of Tools. Ticks keep pace with the DSP time.
    /// </summary>
    public class MetronomeController : TuneScreenSubPageController<MetronomeToolsPage>
    {
        private readonly Label _bpm, _volume, _trainer, _trainerBars;
        private readonly VisualElement _dots;
        private readonly SliderInt _slider;
        private readonly Button _toggle, _onInPlay, _trainerToggle, _countIn;
        /// <summary>
        /// Each selectable button paired with a test on the settings; Paint uses the test to turn
        /// that button's "selected" class on or off.
        /// </summary>
        private readonly List<(Button Button, Func<MetronomeSettings, bool> Selected)> _choices = new();
        /// <summary>
        /// Times of the latest taps, oldest first: at most eight are kept, and the list is cleared
        /// after a gap of more than two seconds.
        /// </summary>
        private readonly List<DateTime> _taps = new();
        private readonly List<Button> _buttons = new();
        private bool _running;
        /// <summary>
        /// DSP time of tick zero, reset on start and on every edit made while running.
        /// </summary>
        private double _origin;
        /// <summary>
        /// -1 means no tick has played since _origin; Tick then plays only the current index
        /// instead of catching up.
        /// </summary>
        private int _lastTick = -1;
        /// <summary>
        /// Zero-based beat of the last main tick played; PaintDots lights this dot.
        /// </summary>
        private int _beat;
        /// <summary>
        /// Ticks handed to the synth since the last start; the first one is logged, and Stop logs
        /// the total.
        /// </summary>
        private int _clicks;
        /// <summary>
        /// Last minimum height applied; -1 differs from any computed value, which is at least 1, so
        /// the first pass always applies.
        /// </summary>
        private float _appliedMinimum = -1f;

        /// <summary>The smallest height of a button, in screen pixels.</summary>
        internal const float MinimumRenderedHeight = 36f;

        /// <summary>
        /// Each entry becomes a choice button that is selected only when both the numerator and the
        /// denominator match.
        /// </summary>
        private static readonly (int Beats, int Denominator, string Text)[] Signatures =
        {
            (2, 4, "2/4"),
            (3, 4, "3/4"),
            (4, 4, "4/4"),
            (6, 8, "6/8"),
        };

        /// <summary>
        /// The name becomes the element name; the enum's ToString becomes the button text.
        /// </summary>
        private static readonly (MetronomeSubdivision Sub, string Name)[] Subs =
        {
            (MetronomeSubdivision.None, "subdivision-quarters"),
            (MetronomeSubdivision.Eighths, "subdivision-eighths"),
            (MetronomeSubdivision.Triplets, "subdivision-triplets"),
            (MetronomeSubdivision.Sixteenths, "subdivision-sixteenths"),
        };

        /// <summary>True while beats are being handed to the synth.</summary>
        public bool IsRunning => _running;

        /// <summary>
        /// Builds the metronome's readouts and controls into <paramref name="root"/>.
        /// </summary>
        public MetronomeController(ToolsScreen screen, VisualElement root) : base(screen, root)
        {
            root.AddToClassList("metronome-tool");

            _bpm = new Label { name = "bpm" };
            _bpm.AddToClassList("metronome-bpm");
            var bpmCaption = new Label("beats per minute") { name = "bpm-caption" };
            bpmCaption.AddToClassList("metronome-caption");
            _dots = new VisualElement { name = "beats" };
            _dots.AddToClassList("metronome-beats");

            _slider = new SliderInt(20, 300) { name = "bpm-slider" };
            _slider.AddToClassList("metronome-slider");
            // The slider writes through Edit so the value is normalized and saved; Paint sets it
            // back with SetValueWithoutNotify, so repainting does not fire this callback again.
            _slider.RegisterValueChangedCallback(e => Edit(s => s.Bpm = e.newValue));

            _volume = Readout("volume");
            _trainer = Readout("trainer");
            _trainerBars = Readout("trainer-bars");

            _toggle = new Button { name = "toggle" };
            SizeButton(_toggle);
            _toggle.AddToClassList("metronome-button");
            _toggle.AddToClassList("selected");
            AddButtonCallback(_toggle, Toggle);

            var signatures = new List<VisualElement>();
            // Each foreach iteration gets fresh beats and denominator variables, so each button's
            // lambdas capture their own signature.
            foreach (var (beats, denominator, text) in Signatures)
                signatures.Add(Choice($"signature-{beats}-{denominator}", text,
                    () => SetSignature(beats, denominator),
                    s => s.Numerator == beats && s.Denominator == denominator));

            signatures.Add(Button("tap-tempo", "Tap tempo", Tap));
            signatures.Add(_toggle);

            var feel = new List<VisualElement>();
            foreach (var (sub, name) in Subs)
                feel.Add(Choice(name, sub.ToString(), () => Edit(s => s.Subdivision = sub), s => s.Subdivision == sub));

            // Steps the count-in through 0, 1, 2 and back to 0.
            _countIn = Button("count-in", "Count-in", () => Edit(s => s.CountInBars = (s.CountInBars + 1) % 3));
            feel.Add(_countIn);

            _onInPlay = Button("on-in-play", "On in play", () => Edit(s => s.Enabled = !s.Enabled));

            _trainerToggle = Button("trainer-toggle", "Trainer off", () => Edit(s => s.TrainerEnabled = !s.TrainerEnabled));

            // Resubscribed whenever the root is attached to a panel.
            SizeToGlobalPanel(root.panel);
            // root.panel may still be null here, in which case SizeToGlobalPanel returns; the
            // attach event hooks up the panel once it exists.
            root.RegisterCallback<AttachToPanelEvent>(e => SizeToGlobalPanel(e.destinationPanel));

            // A resize of the metronome root also recomputes the minimum height.
            root.RegisterCallback<GeometryChangedEvent>(_ => ApplyMinimumHeight());

            root.Add(_bpm);
            root.Add(bpmCaption);
            root.Add(_dots);

            // The minus and plus icons step by one bpm; Edit normalizes the result.
            var tempo = Row(
                Icon("slower", "–", () => Edit(s => s.Bpm -= 1)),
                _slider,
                Icon("faster", "+", () => Edit(s => s.Bpm += 1)));
            tempo.AddToClassList("metronome-tempo-row");

            root.Add(tempo);
            root.Add(Row(signatures.ToArray()));
            root.Add(Row(feel.ToArray()));

            // Volume moves in steps of 0.1; Paint shows it as a percentage.
            root.Add(Row(
                Button("quieter", "Quieter", () => Edit(s => s.Volume -= 0.1)),
                _volume,
                Button("louder", "Louder", () => Edit(s => s.Volume += 0.1)),
                _onInPlay));

            root.Add(Row(
                _trainerToggle,
                Button("trainer-step-down", "Step -", () => Edit(s => s.TrainerStep -= 1)),
                _trainer,
                Button("trainer-step-up", "Step +", () => Edit(s => s.TrainerStep += 1)),
                Button("trainer-bars-down", "Bars -", () => Edit(s => s.TrainerBars -= 1)),
                _trainerBars,
                Button("trainer-bars-up", "Bars +", () => Edit(s => s.TrainerBars += 1))));

            var grading = Button("practice-grading", "Practice with grading in Chordzy", () => Open("lessons"));
            grading.AddToClassList("selected");

            root.Add(Row(
                Button("practice-scales", "Practice scales in time", () => Open("sheet-music/piano-scales")),
                grading));

            // Runs last because Paint writes to every label and choice button created above.
            Load();
        }

        /// <summary>
        /// Shows the panel while the Tool is up; hiding it stops the clicks.
        /// </summary>
        public void SetOnTool(bool on)
        {
            IsVisible = on;
            if (!on)
                Stop();
        }

        /// <summary>Hands up the beats that fell due by <paramref name="dspTime"/> (AudioSettings.dspTime).</summary>
        public void Tick(double dspTime)
        {
            if (!_running) return;

            // The pattern is rebuilt from the current settings on every call; an empty pattern has
            // nothing to play.
            var pattern = MetronomePattern.Build(_settings);
            if (pattern.Count == 0) return;

            // A non-positive period would make the division below meaningless, so nothing is
            // played.
            var perTick = MetronomeClock.SecondsPerTick(_settings);
            if (perTick <= 0) return;

            // For example, with _origin 10.0, perTick 0.5 and dspTime 11.3, floor(2.6) gives index
            // 2. An index equal to _lastTick means that tick has already sounded.
            var index = (int)Math.Floor((dspTime - _origin) / perTick);
            if (index < 0 || index == _lastTick) return;

            // A pause Unity skipped (a long editor tick during play, a window moved by the OS) is
            // caught up on the next frame capped at the last three ticks: a second's worth of hits stacked on
            // top of one another helps nobody, and a regular pulse matters more than a complete one.
            var first = _lastTick < 0 ? index : Math.Max(_lastTick + 1, index - 2);
            for (var i = first; i <= index; i++)
            {
                // The modulo repeats the pattern; with 4 ticks, index 9 plays pattern[1].
                var tick = pattern[i % pattern.Count];
                // With no synth, the tick is silent, but the beat position below still advances.
                if (Tune.AudioVideo.Metronome is { } synth)
                {
                    // The returned UniTask is not awaited, so Tick does not wait for the sound.
                    synth.PlayTick(tick.Accent > 0, tick.Subdivision > 0, _settings.Volume).Forget();
                    if (++_clicks == 1)
                        ZContexts.Information(Log, "[METRONOME-TOOL] clicking: first click handed to the metronome synth");
                }

                // Only main ticks (Subdivision 0) move the lit dot; Beat counts from 1 and _beat
                // from 0.
                if (tick.Subdivision == 0)
                    _beat = tick.Beat - 1;
            }

            _lastTick = index;
            // The dots are rebuilt after each frame that played at least one tick.
            PaintDots();
        }

        // ------------------------------------------------------------------ state

        private MetronomeSettings _settings = new();

        private void Load()
        {
            // Replaces the working copy with the stored prefs.
            _settings = Read();
            // Every value goes back through its setter before anything reads it.
            _settings.Bpm = _settings.Bpm;
            _settings.Numerator = _settings.Numerator;
            _settings.Denominator = _settings.Denominator;
            _settings.Subdivision = _settings.Subdivision;
            _settings.AccentPattern = _settings.AccentPattern;
            _settings.CountInBars = _settings.CountInBars;
            _settings.Volume = _settings.Volume;
            _settings.Enabled = _settings.Enabled;
            _settings.TrainerEnabled = _settings.TrainerEnabled;
            _settings.TrainerStep = _settings.TrainerStep;
            _settings.TrainerBars = _settings.TrainerBars;
            MetronomePattern.Build(_settings);
            // Fills every readout from the loaded values.
            Paint();
        }

        private MetronomeSettings Read()
        {
            // A copy, so _settings can be edited in place with every write.
            return Tune.Me.Prefs.Metronome.Copy();
        }

        private void Edit(Action<MetronomeSettings> edit)
        {
            // The order matters: apply the change, normalize, save, then repaint, so what is
            // stored and shown is always the normalized value.
            edit(_settings);
            _settings.Normalized();
            Save();

            // Restarting the clock at now with _lastTick -1 makes the next Tick play pattern index
            // 0 under the new settings, instead of jumping to whatever index the old origin and
            // new period would give.
            if (_running)
            {
                _origin = AudioSettings.dspTime;
                _lastTick = -1;
            }

            Paint();
        }

        private void SetSignature(int numerator, int denominator) => Edit(s =>
        {
            s.Numerator = numerator;
            s.Denominator = denominator;
        });

        private void Save()
        {
            // Puts the working settings into the prefs, raises their change notification and logs
            // the change receipt.
            Tune.Me.Prefs.Metronome = _settings;
            _settings.EmitChange();
            ZContexts.Information(Log, "{receipt:l}", _settings.ChangeReceipt());
        }

        // ----------------------------------------------------- actions

        private void Toggle()
        {
            // One button both starts and stops.
            if (_running)
            {
                Stop();
                return;
            }

            _running = true;
            // A fresh origin and _lastTick -1 make the first Tick play tick 0; _beat 0 lights the
            // first dot.
            _origin = AudioSettings.dspTime;
            _lastTick = -1;
            _beat = 0;
            _clicks = 0;
            _toggle.text = "Stop";
            ZContexts.Information(Log, "[METRONOME-TOOL] started {bpm} bpm {numerator}/{denominator}",
                _settings.Bpm, _settings.Numerator, _settings.Denominator);
        }

        private void Stop()
        {
            // Logs only on a real stop, so SetOnTool(false) while idle writes nothing. With
            // _running false, PaintDots lights no dot.
            if (_running) ZContexts.Information(Log, "[METRONOME-TOOL] stopped after {clicks} click(s)", _clicks);
            _running = false;
            _toggle.text = "Start";
            PaintDots();
        }

        private void Tap()
        {
            var now = DateTime.UtcNow;

            // Two seconds on a beat is slower than anyone is tapping at; past that the average would drag.
            if (_taps.Count > 0 && (now - _taps[^1]).TotalSeconds > 2)
                _taps.Clear();

            _taps.Add(now);
            // Keeps the eight most recent taps.
            if (_taps.Count > 8) _taps.RemoveAt(0);
            // At least two taps are needed to have one interval.
            if (_taps.Count < 2) return;

            // Average interval over Count - 1 gaps: 5 taps spanning 2.0 s give 0.5 s, so 60 / 0.5
            // = 120 bpm.
            var seconds = (_taps[^1] - _taps[0]).TotalSeconds / (_taps.Count - 1);
            Edit(s => s.Bpm = (int)Math.Round(60 / seconds));
        }

        /// <summary>Opens the page at <paramref name="path"/>.</summary>
        private void Open(string path)
        {
            // FromPath can return null; then nothing is opened.
            var link = TuneDeepLink.FromPath(Context, path);
            if (link != null)
                Navigator.OpenDeepLink(link);
        }

        // ----------------------------------------------------- paint

        private void Paint()
        {
            // Normalizes before reading, so the readouts never show values outside the settings'
            // rules.
            _settings.Normalized();

            _bpm.text = _settings.Bpm.ToString();
            _slider.SetValueWithoutNotify(_settings.Bpm);

            // A volume of 0.7 shows as "70%".
            _volume.text = $"{(int)Math.Round(_settings.Volume * 100)}%";
            _countIn.text = $"Count-in {_settings.CountInBars}";
            _onInPlay.text = _settings.Enabled ? "On in play" : "Off in play";
            _onInPlay.EnableInClassList("selected", _settings.Enabled);

            _trainerToggle.text = _settings.TrainerEnabled ? "Trainer on" : "Trainer off";
            _trainerToggle.EnableInClassList("selected", _settings.TrainerEnabled);
            _trainer.text = $"+{_settings.TrainerStep}";
            _trainerBars.text = $"{_settings.TrainerBars} bars";

            // Each choice button's selection is recomputed from its test against the current
            // settings.
            foreach (var (button, selected) in _choices)
                button.EnableInClassList("selected", selected(_settings));

            _toggle.text = _running ? "Stop" : "Start";
            PaintDots();
        }

        private void PaintDots()
        {
            // Rebuilt from scratch, one dot per beat of the numerator.
            _dots.Clear();

            var pattern = MetronomePattern.Build(_settings);
            for (var beat = 0; beat < _settings.Numerator; beat++)
            {
                // The accent of this beat's main tick.
                var accent = 0;
                // Beat is 1-based, so beat + 1 matches it. If several main ticks share that beat,
                // the last one's accent stands.
                foreach (var tick in pattern)
                    if (tick.Beat == beat + 1 && tick.Subdivision == 0)
                        accent = tick.Accent;

                var dot = new VisualElement();
                dot.AddToClassList("metronome-beat");
                dot.EnableInClassList("accent", accent > 0);
                // Lit only while beats are going out, on the beat that is out now.
                dot.EnableInClassList("on", _running && beat == _beat);
                _dots.Add(dot);
            }
        }

        // ----------------------------------------------------- widgets

        private Button Button(string name, string text, Action click)
        {
            // A plain labelled button, added to _buttons for sizing and wired to the click action.
            var button = new Button { name = name, text = text };
            button.AddToClassList("metronome-button");
            SizeButton(button);
            AddButtonCallback(button, click);
            return button;
        }

        /// <summary>
        /// Same as Button, but also registered so Paint can mark it selected.
        /// </summary>
        private Button Choice(string name, string text, Action click, Func<MetronomeSettings, bool> selected)
        {
            var button = Button(name, text, click);
            _choices.Add((button, selected));
            return button;
        }

        /// <summary>
        /// The "metronome-icon" class also makes ApplyMinimumHeight set its minimum width, so the
        /// button stays square.
        /// </summary>
        private Button Icon(string name, string text, Action click)
        {
            var button = new Button { name = name, text = text };
            button.AddToClassList("metronome-icon");
            SizeButton(button);
            AddButtonCallback(button, click);
            return button;
        }

        private static Label Readout(string name)
        {
            var label = new Label { name = name };
            label.AddToClassList("metronome-readout");
            return label;
        }

        private static VisualElement Row(params VisualElement[] children)
        {
            var row = new VisualElement();
            row.AddToClassList("metronome-row");
            // Children are added in argument order, which is their on-screen order in the row.
            foreach (var child in children) row.Add(child);
            return row;
        }

        // ----------------------------------------------------- size to the screen

        /// <summary>
        /// Remembered so ApplyMinimumHeight can size it; it never shrinks.
        /// </summary>
        private void SizeButton(Button button)
        {
            // Registered so ApplyMinimumHeight can size it.
            _buttons.Add(button);
            button.style.flexShrink = 0;
        }

        private void ApplyMinimumHeight()
        {
            // Missing or zero sizes are skipped, which also keeps the division below off zero.
            var panel = Root.panel;
            if (panel?.visualTree is not { } visualTree || visualTree.layout.height <= 0 || UnityEngine.Screen.height <= 0)
                return;

            // Converts 36 screen pixels into panel units. A tree 540 units tall on a 1080-pixel
            // screen gives ceil(36 × 540 / 1080) = 18.
            var minimum = (float)Math.Ceiling(MinimumRenderedHeight * visualTree.layout.height / UnityEngine.Screen.height);
            // Repeated geometry events at an unchanged scale leave every button's style as it is.
            if (Math.Abs(minimum - _appliedMinimum) < 0.01f) return;
            _appliedMinimum = minimum;

            // Every registered button gets the same minimum height.
            foreach (var button in _buttons)
            {
                button.style.minHeight = minimum;
                if (button.ClassListContains("metronome-icon"))
                    button.style.minWidth = minimum;
            }
        }

        /// <summary>Re-applies the minimum height whenever the panel's visual tree changes size.</summary>
        private void SizeToGlobalPanel(IPanel panel)
        {
            // A null panel means the root is not attached yet; the AttachToPanelEvent handler
            // calls this again later.
            if (panel == null)
                return;

            // Hooks the whole panel's tree, so resizing the screen or panel also recomputes the
            // button minimum.
            panel.visualTree.RegisterCallback<GeometryChangedEvent>(_ => ApplyMinimumHeight());
        }
    }
}
