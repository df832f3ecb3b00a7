/*
 * Builds the row of backing-track controls for a graded attempt's expected part by editing a copy
 * of the user's backing preferences. Every control changes that shared copy and then calls the
 * local Apply. Apply saves the copy to the preferences, recomputes the backing plan for the
 * labels, emits the change event and calls the optional callback. The defaults variant also offers
 * the drums toggle, a style dropdown and per-role sound pickers. The play variant keeps only the
 * on/off toggle, volume and labels. Parts without a score or without any backable voice get an
 * empty, unstyled container.
 */
using System;
using IZ.Core.Contexts;
using Lib;
using Lib.UI;
using Lib.Users;
using Lib.Utils;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Sounds.Backing;
using Veldetro.Core.Synths;
using UnityEngine.UIElements;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.Events;

namespace Pages.Play.Prompts
{
    public static class BackingControls
    {
        private static Lib.TuneUnity TuneUnity => Lib.TuneUnity.Singleton;
        public static VisualElement Create (
            IZContext context, GradedAttempt attempt, bool defaults, Action changed = null )
        {
            var controls = new VisualElement { name = defaults ? "backingDefaults" : "backingPlay" };
            var part = attempt.ExpectedScorePart;
            // A part with no score cannot be planned, so the caller still gets an element to add,
            // just an empty one.
            if ( part?.Score == null )
                return controls;
            var settings = TuneUnity.Me.Prefs.Backing.Copy ();
            // The preview forces backing and drums on, so the controls are offered even when the
            // user has them switched off. It is only read, never saved.
            var preview = settings.Copy ();
            preview.Enabled = true;
            preview.DrumsEnabled = true;
            if ( BackingPlan.For ( part.Score, part, preview ).Voices.Count == 0 )
                return controls;
            controls.AddToClassList ( "marginTopMd" );
            controls.style.flexDirection = FlexDirection.Row;
            controls.style.flexWrap = Wrap.Wrap;
            controls.style.justifyContent = Justify.FlexStart;
            controls.style.alignItems = Align.Center;

            var enabled = new Toggle ( "Backing" )
            {
                name = controls.name + "Enabled",
                value = settings.Enabled
            };
            var drums = new Toggle ( "Drums" ) { value = settings.DrumsEnabled };
            var roles = new Label ();
            var volume = new Label { name = controls.name + "Volume" };
            // Shared by every control: nothing reaches the preferences or listeners until a
            // control changes, and each change saves the whole settings copy.
            void Apply ()
            {
                // Normalization runs before saving and before the volume label is rebuilt, so both
                // see the adjusted settings.
                settings.Normalized ();
                TuneUnity.Me.Prefs.Backing = settings;
                var plan = BackingPlan.For ( part.Score, part, settings );
                roles.text = plan.Roles.Replace ( ", ", " · " );
                volume.text = Math.Round ( settings.Volume * 100 ) + "%";
                settings.EmitChange ( TuneUnity.Events, plan.Roles );
                changed?.Invoke ();
            }
            enabled.RegisterValueChangedCallback ( e =>
            {
                settings.Enabled = e.newValue;
                Apply ();
            } );
            drums.RegisterValueChangedCallback ( e =>
            {
                settings.DrumsEnabled = e.newValue;
                Apply ();
            } );
            controls.Add ( enabled );
            if ( defaults ) controls.Add ( drums );
            controls.Add ( new Button ( () =>
            {
                // Volume moves in steps of 0.1 and is shown rounded as a percentage, so 0.7
                // displays as 70%.
                settings.Volume -= 0.1;
                Apply ();
            } ) { name = controls.name + "Quieter", text = "Quieter" } );
            controls.Add ( new Button ( () =>
            {
                settings.Volume += 0.1;
                Apply ();
            } ) { name = controls.name + "Louder", text = "Louder" } );
            // Initial label texts are set directly rather than through Apply, so building the
            // controls does not save preferences or raise events.
            volume.text = Math.Round ( settings.Volume * 100 ) + "%";
            volume.tooltip = "Backing volume";
            roles.text = BackingPlan.For ( part.Score, part, settings ).Roles.Replace ( ", ", " · " );
            controls.Add ( volume );
            controls.Add ( roles );
            if ( !defaults ) return controls;
            // The style dropdown is offered only when the part has harmony spans.
            if ( part.Spans.OfType<HarmonySpan> ().Any () )
            {
                // Styles matching the score's genres come first, then all the rest, with Distinct
                // dropping the repeats.
                var ordered = BackingStyles.ForGenre ( part.Score.Genres )
                    .Concat ( BackingStyles.All )
                    .Distinct ().ToList ();
                var choices = new List<string> { "Score backing" };
                choices.AddRange ( ordered.Select ( s => s.Genres + " / " + s.Name ) );
                var style = new DropdownField ( "Style", choices, 0 ) { name = "backingStyle" };
                // Entry 0 means no style id, and any other entry is ordered[index - 1], so a style
                // at ordered index 2 shows as choices[3]. A stored id missing from the list gives
                // FindIndex -1, which maps back to entry 0.
                style.SetValueWithoutNotify ( settings.StyleId == null
                    ? choices[0]
                    : choices[Math.Max ( 0, ordered.FindIndex ( s => s.Id == settings.StyleId ) + 1 )] );
                style.RegisterValueChangedCallback ( e =>
                {
                    var index = choices.IndexOf ( e.newValue );
                    settings.StyleId = index <= 0 ? null : ordered[index - 1].Id;
                    Apply ();
                } );
                controls.Add ( style );
            }
            // The preview plan supplies one button per backing role, each using the first voice
            // with that role for its category.
            foreach ( var voice in BackingPlan.For ( part.Score, part, preview ).Voices
                .GroupBy ( v => v.Role )
                .Select ( g => g.First () ) )
                controls.Add ( new Button ( () =>
                {
                    var fields = new VisualElement ();
                    fields.Add ( new DropdownField { name = "instrumentCategory" } );
                    fields.Add ( new DropdownField { name = "synthItemId" } );
                    var cache = TuneUnity.Me.SynthDefCache;
                    // Built-in seeds and public synthesizers are merged by id, with the later
                    // entry winning. The drums role then accepts only synths whose every section
                    // is a drum kit. Other roles need the voice's category and no drum-kit
                    // section.
                    var synths = Veldetro.Core.TuneLib.Find<Veldetro.Core.Synths.SynthSeed> ().All
                        .Select ( s => s.Data )
                        .Concat ( cache.PublicSynthesizers )
                        .GroupBy ( s => s.Id )
                        .Select ( g => g.Last () )
                        .Where ( synth => voice.Role == BackingRole.Drums
                            ? synth.Sections.All ( s => s.FindSynthFile ().IsDrumKit )
                            : synth.InstrumentCategory == voice.Category
                              && synth.Sections.All ( section => !section.FindSynthFile ().IsDrumKit ) )
                        .ToArray ();
                    var picker = new Components.Synths.SynthPickerController (
                        context,
                        fields,
                        synths );
                    // Bass and drums have their own settings. Every other role reads and writes
                    // KeysSynthId.
                    var currentId = voice.Role == BackingRole.Bass
                        ? settings.BassSynthId
                        : voice.Role == BackingRole.Drums
                            ? settings.DrumKitId
                            : settings.KeysSynthId;
                    var file = currentId == null ? null : cache.SynthesizerFileById ( currentId );
                    // Without a resolvable saved id, drums default to a fixed kit and other roles
                    // to the cache's default for their category. If that is not among the
                    // candidates, the first candidate is used.
                    var current = file == null
                        ? synths.FirstOrDefault ( s => voice.Role == BackingRole.Drums
                            ? s.Id == "FluidR3-GM-128-000-Standard"
                            : s.Id == cache.DefaultForInstrumentCategory ( voice.Category ).Id )
                        : synths.FirstOrDefault ( s => s.Id == file.Id );
                    current = current ?? synths.FirstOrDefault ();
                    // With no candidate at all the button does nothing and no popup opens.
                    if ( current == null ) return;
                    picker.SetCurrentSynth ( current );
                    picker.OnSynthChanged.AddListener ( synth =>
                    {
                        // Null choices are ignored. The drums role also ignores any choice whose
                        // sections are not all drum kits.
                        if ( synth == null
                            || ( voice.Role == BackingRole.Drums
                                && !synth.Sections.All ( s => s.FindSynthFile ().IsDrumKit ) ) ) return;
                        if ( voice.Role == BackingRole.Bass )
                            settings.BassSynthId = synth.Id;
                        else if ( voice.Role == BackingRole.Drums )
                            settings.DrumKitId = synth.Id;
                        else
                            settings.KeysSynthId = synth.Id;
                        Apply ();
                    } );
                    TuneUnity.AppFlow.Popups.ShowPopup (
                        voice.Role + " sounds", picker );
                } ) { text = voice.Role + " sounds…" } );
            return controls;
        }
    }
}
