using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Tools;

namespace Veldetro.Core.Recording.KeyLights
    {
    /// <summary>
    /// What the settings draft would mean if saved, in words.
    ///
    /// A drag writes to the draft: preview and record are redrawn from it at once,
    /// but nothing is persisted and no light is sent until Save succeeds. These
    /// functions are what undo, reset and the notices are built from, so every one
    /// of them is exact and side-effect free.
    /// </summary>
    public static class KeyLightChoices
        {
        /// <summary>Headings and labels, fixed so they cannot drift between builders.</summary>
        public const string SectionLabel = "Key lights";
        /// <summary>
        /// These labels are the control's own wording; the profile names that follow Off come from
        /// each profile's Name.
        /// </summary>
        public const string ProfileLabel = "Light-up keyboard";
        public const string OutputLabel = "Light output";
        public const string ChannelLabel = "Light channel";
        public const string RangeLabel = "Keyboard range";
        public const string OffLabel = "Off";
        public const string TestLabel = "Test lights";
        public const string StopTestLabel = "Stop test";
        public const string QuickOffLabel = "Key lights off";

        /// <summary>How long a requested test stays within its safety limit.</summary>
        public const double TestSeconds = 4.0;

        /// <summary>Every choice the profile control offers, by label; the first is off.</summary>
        public static IReadOnlyList<string> ProfileLabels { get => new[] { OffLabel }.Concat( KeyLightProfiles.All.Select( p => p.Name ) ).ToList(); }

        /// <summary>The profile at a position in <see cref="ProfileLabels"/>.</summary>
        public static KeyLightProfileId ProfileAt( int index ) { if ( index > 0 && index <= KeyLightProfiles.All.Length )return KeyLightProfiles.All[index - 1].Id; return KeyLightProfileId.Off; }

        /// <summary>Its position in <see cref="ProfileLabels"/>, 0 when off.</summary>
        public static int ProfileIndex( KeyLightProfileId id )
            {
            // Offset by one because ProfileLabels puts Off at position 0 ahead of the profiles.
            for ( int i = 0; i < KeyLightProfiles.All.Length; i++ ) { if ( KeyLightProfiles.All[i].Id == id ) return i + 1; }
            // An id no profile carries maps to Off rather than to a missing entry.
            return 0;
            }

        /// <summary>The fixed 1 to 16 light channels, by label.</summary>
        public static IReadOnlyList<string> ChannelLabels { get => ( Enumerable.Range( 1, 16 ).Select( c => "Channel " + c ) ).ToList(); }

        /// <summary>The keyboard-range choices of a profile, by label; empty for an unknown profile.</summary>
        public static IReadOnlyList<string> RangeLabels( KeyLightProfileId id )
        {
            // Get returns null for Off and for any unknown id, which is what yields the empty
            // list.
            KeyLightProfile? profile = KeyLightProfiles.Get( id );

            return profile?.Ranges.Select( r => r.Label ).ToList() ?? new List<string>();
        }

        /// <summary>Which choice the saved range is, for labelling the control; the profile's default when it matches none, 0 without a profile.</summary>
        public static int RangeIndex( KeyLightSettings draft )
            {
            // Only an exact Low and High match counts as a choice; a near match falls through to
            // the default.
            KeyLightRange[]? ranges = draft.ProfileInfo?.Ranges;
            if ( ranges is null ) return 0;
            for ( int i = 0; i < ranges.Length; i++ )
                {
                if ( ranges[i].Low == draft.Low && ranges[i].High == draft.High ) return i;
                }
            // ProfileInfo is known non-null here because ranges came from it.
            return draft.ProfileInfo!.DefaultRangeIndex;
            }

        /// <summary>
        /// The draft with one setting changed, never persisted. Changing the profile
        /// resets the keyboard range to the profile's own: the numbers of another
        /// keyboard must not survive a brand change.
        /// </summary>
        public static KeyLightSettings Edit( KeyLightSettings draft, KeyLightProfileId? profile = null, string? output = null, int? channel = null, int? rangeIndex = null )
            {
            KeyLightSettings result = draft.Copy();
            // Re-picking the current profile must not reset a range the person already chose.
            if ( profile is { } id && id != result.Profile )
                {
                result.Profile = id;
                KeyLightProfile? info = result.ProfileInfo;
                // With no profile (Off) the range collapses to 0 to 0, which Normalized later
                // turns into a fresh off setup anyway.
                result.Low = info?.DefaultRange.Low ?? 0;
                result.High = info?.DefaultRange.High ?? 0;
                }
            // An empty string is how the control says "no output", stored as null so DraftStatus
            // and IsOn read it as unchosen.
            if ( output is not null ) result.Output = output.Length == 0 ? null : output;
            if ( channel is { } number ) result.Channel = number;
            // Ranges are read after any profile change, so a range index always applies to the new
            // profile's list.
            KeyLightRange[]? ranges = result.ProfileInfo?.Ranges;
            // An index outside the list is ignored, keeping whatever range the draft already had.
            if ( rangeIndex is { } pick && ranges is not null && pick >= 0 && pick < ranges.Length )
                {
                result.Low = ranges[pick].Low;
                result.High = ranges[pick].High;
                }
            return result;
            }

        /// <summary>
        /// The status of a draft: off, on and nothing chosen, or ready. Never
        /// connected - that is runtime and arrives separately.
        /// </summary>
        public static KeyLightStatus DraftStatus( KeyLightSettings draft )
            => draft.Profile == KeyLightProfileId.Off ? KeyLightStatus.Off : string.IsNullOrEmpty( draft.Output ) ? KeyLightStatus.ChooseOutput : KeyLightStatus.Ready;

        /// <summary>The outputs a person may light: never the app's own echo port, never padded blank.</summary>
        public static IReadOnlyList<string> Outputs( IEnumerable<string> outputKeys ) => outputKeys.Where( k => !string.IsNullOrEmpty( k ) && !ToolMidi.IsChordzyPort( k ) ).ToList();

        /// <summary>How well a choice is established, in one plain sentence.</summary>
        public static string Verification( KeyLightProfile profile ) => profile.Verification == KeyLightVerification.PhysicallyTested ? "Tested on a real keyboard." : "Written from published protocol notes and tested in software; not yet tested on a real keyboard.";

        /// <summary>The one-line description shown with a profile choice.</summary>
        public static string Describe( KeyLightProfileId id )
            {
            // Null covers Off, so the generic line doubles as the description of the off choice.
            KeyLightProfile? profile = KeyLightProfiles.Get( id );
            if ( profile is null ) return "Lights a compatible keyboard's keys for the notes to play next. Off by default.";
            // 128 means no cap, so only a real limit is mentioned; the Casio profile reads "Lights
            // up to 4 keys at once."
            string cap = profile.MaxLights < 128 ? $" Lights up to {profile.MaxLights} keys at once." : "";
            return $"{profile.Models}. {profile.Setup}{cap} {Verification( profile )}";
            }

        /// <summary>
        /// The words for a status. Routine in-session statuses are one quiet sentence;
        /// failures say what to do next. Nothing blames the performer.
        /// </summary>
        public static string Message( KeyLightStatus status, KeyLightState? state = null )
            => status switch
                {
                    KeyLightStatus.Off => "Key lights are off.",
                    KeyLightStatus.ChooseOutput => "Choose the keyboard's MIDI output to light its keys.",
                    KeyLightStatus.Ready => state?.IsPartial == true ? $"Lit what fits: {state.Hidden + state.OutOfRange} expected key(s) are outside the range or over the light limit." : "Key lights are on. They follow the notes to play next.",
                    KeyLightStatus.Testing => "Testing: C, E and G should be lit. Stop the test to clear them.",
                    KeyLightStatus.Unavailable => "The light output is not connected. Lights stay off until it is back; sound and input are unaffected.",
                    KeyLightStatus.SysExDenied => "This keyboard needs the browser's SysEx MIDI permission, which was declined. Your keyboard still plays.",
                    KeyLightStatus.Unsupported => "This browser or device cannot send MIDI to a keyboard. Use Chrome, Edge or the app.",
                    KeyLightStatus.Echoing => "This keyboard sends the light commands back as notes, so key lights are off for this setup.",
                    _ => ""
                    };
        }
    }
