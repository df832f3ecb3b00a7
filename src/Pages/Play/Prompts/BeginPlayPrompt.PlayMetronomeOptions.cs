/*
 * Builds the practice-options popup of one graded attempt entirely in code: a toggle, slider or
 * dropdown for each metronome and speed-trainer setting, wired to its own change callback. Each
 * control is seeded from _settings, which is taken from Tune.Me.Prefs.Metronome.Copy(). Every
 * control gets its starting value before its callback is registered, so building the popup runs no
 * change handler. Once the controls are in Root, the fields that depend on a switch are disabled
 * if that switch starts off.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Sounds.Metronome;
using UnityEngine.UIElements;

namespace Pages.Play.Prompts
{
    public partial class BeginPlayPrompt
    {
        private sealed partial class PlayMetronomeOptions
        {
            /// <summary>
            /// The count-in dropdown opens at the index MetronomeCountIn.Bars returns, so the order
            /// here must match what that index means: 0 is no count-in, 1 is one bar, 2 is two
            /// bars.
            /// </summary>
            private static readonly List<string> CountChoices = new() { "No count-in", "1 bar", "2 bars" };
            /// <summary>
            /// The selected index is the Subdivision setting cast to int, so entry n must name the
            /// subdivision whose numeric value is n.
            /// </summary>
            private static readonly List<string> SubdivisionChoices = new() { "None", "Eighths", "Triplets", "Sixteenths" };

            /// <summary>
            /// The practice options of one attempt, built in code: the metronome (on/off, volume,
            /// subdivision), the count-in, and the speed trainer (on/off, tempo step, bars a step).
            /// </summary>
            public PlayMetronomeOptions(IZContext context, GradedAttempt attempt)
                : base(context, new VisualElement { name = "metronomeOptionsPopup" })
            {
                _attempt = attempt;
                _settings = Tune.Me.Prefs.Metronome.Copy();

                var enabled = new Toggle("Metronome") { name = "metronomeEnabled", value = _settings.Enabled };
                enabled.RegisterValueChangedCallback(OnEnabledChanged);
                // The setting is kept as a fraction and shown on a 0 to 100 slider, so a stored
                // 0.75 appears as 75.
                _volume = new Slider("Volume", 0, 100) { name = "metronomeVolume", value = (float)(_settings.Volume * 100) };
                _volume.RegisterValueChangedCallback(OnVolumeChanged);
                _subdivision = new DropdownField("Subdivision", SubdivisionChoices, (int)_settings.Subdivision) { name = "metronomeSubdivision" };
                _subdivision.RegisterValueChangedCallback(OnSubdivisionChanged);
                _count = new DropdownField("Count-in", CountChoices, MetronomeCountIn.Bars(_settings.CountInBars)) { name = "metronomeCountIn" };
                _count.RegisterValueChangedCallback(OnCountChanged);

                var trainer = new Toggle("Speed trainer") { name = "trainerEnabled", value = _settings.TrainerEnabled };
                trainer.RegisterValueChangedCallback(OnTrainerEnabledChanged);
                _step = new SliderInt("Tempo step", 1, 20) { name = "trainerStep", value = _settings.TrainerStep };
                _step.RegisterValueChangedCallback(OnTrainerStepChanged);
                _bars = new SliderInt("Bars a step", 1, 32) { name = "trainerBars", value = _settings.TrainerBars };
                _bars.RegisterValueChangedCallback(OnTrainerBarsChanged);

                // The fields are added in this order, which is the order they appear in the popup.
                foreach (var field in new VisualElement[] { enabled, _volume, _subdivision, _count, trainer, _step, _bars })
                    Root.Add(field);

                // Only the dependent fields are gated. Volume and subdivision follow the metronome
                // switch, and the two trainer sliders follow the trainer switch, so with the
                // metronome off the count-in dropdown stays usable.
                _volume.SetEnabled(_settings.Enabled);
                _subdivision.SetEnabled(_settings.Enabled);
                _step.SetEnabled(_settings.TrainerEnabled);
                _bars.SetEnabled(_settings.TrainerEnabled);
            }
        }
    }
}
