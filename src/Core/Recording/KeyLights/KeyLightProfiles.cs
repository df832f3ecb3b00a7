using System;
using System.Linq;

namespace Veldetro.Core.Recording.KeyLights
    {
    /// <summary>One selectable keyboard range <c>[Low, High]</c>.</summary>
    public readonly struct KeyLightRange
        {
        /// <summary>A range; <c>Low</c> is the low key - <c>[High, Low]</c> is not a range.</summary>
        public KeyLightRange( int low, int high, string label )
            {
            // Order is not checked here; callers pass Low first.
            Low = low;
            High = high;
            Label = label;
            }

        /// <summary>The lowest selectable pitch.</summary>
        public int Low { get; }
        /// <summary>The highest selectable pitch.</summary>
        public int High { get; }
        /// <summary>A human-readable name for the range (octave shift or key count).</summary>
        public string Label { get; }
        }

    /// <summary>
    /// What one keyboard family is and how it is lit - one per family of keyboards,
    /// never one per model.
    /// </summary>
    public sealed class KeyLightProfile
        {
        /// <summary>The stable id stored in settings and the event log.</summary>
        public KeyLightProfileId Id { get; set; }
        /// <summary>The display name, by its model: ROLIs, generic, Casio.</summary>
        public string Name { get; set; } = "";
        /// <summary>What keyboards this profile drives, for a choice.</summary>
        public string Models { get; set; } = "";
        /// <summary>How to set the keyboard up, as one short sentence.</summary>
        public string Setup { get; set; } = "";
        /// <summary>The bottom of the keyboard this profile addresses.</summary>
        public int MinPitch { get; set; }
        /// <summary>The top of the keyboard this profile addresses.</summary>
        public int MaxPitch { get; set; } = 127;
        /// <summary>The most keys a keyboard will light at once, or 128 for no cap; expected notes beyond it are hidden.</summary>
        public int MaxLights { get; set; } = 128;
        /// <summary>Whether color beyond on and off is addressable.</summary>
        public bool SupportsColor { get; set; }
        /// <summary>Whether output is SysEx, which the Web MIDI helper must be asked for.</summary>
        public bool RequiresSysEx { get; set; }
        /// <summary>Re-send interval while lit, 0 for never.</summary>
        public double KeepAliveSeconds { get; set; }
        /// <summary>
        /// How long after the last keep-alive lit keys are taken to have gone out,
        /// 0 for never.
        /// </summary>
        public double ExpirySeconds { get; set; }
        /// <summary>Whether the light channel is performer-chosen.</summary>
        public bool ChooseChannel { get; set; }
        /// <summary>The keyboard-range choices the settings offer.</summary>
        public KeyLightRange[] Ranges { get; set; } = System.Array.Empty<KeyLightRange>();
        /// <summary>The range a fresh setup starts at; <c>[MinPitch, MaxPitch]</c> when there are no choices.</summary>
        public KeyLightRange DefaultRange => Ranges.Length > 0 ? Ranges[DefaultRangeIndex] : new KeyLightRange( MinPitch, MaxPitch, "" );
        /// <summary>Which choice is the default.</summary>
        public int DefaultRangeIndex { get; set; }
        /// <summary>How well this choice is established, shown with the choice every time.</summary>
        public KeyLightVerification Verification { get; set; }
        /// <summary>Where the encoding came from, so an unverified address is traceable.</summary>
        public string Source { get; set; } = "";
        }

    /// <summary>
    /// The profile definitions.
    ///
    /// The ROLI stock-show colors and the Casio encoding are taken from their
    /// sources; the generic profile encodes the MIDI standard.
    /// </summary>
    public static class KeyLightProfiles
        {
        /// <summary>Two-octave ranges, one per octave shift around C3 (48); the unshifted one is the default.</summary>
        public static readonly KeyLightProfile RoliLumi = new()
            {
            Id = KeyLightProfileId.RoliLumi,
            Name = "ROLI Piano M / LUMI Keys",
            Models = "ROLI Piano M and LUMI Keys (the same hardware) on the stock program",
            Setup = "Connect over USB and keep the stock program. Set the range below to the octave the keyboard shows.",
            SupportsColor = true,
            MinPitch = 0,
            MaxPitch = 127,
            MaxLights = 24,
            Source = "https://lumi-lights.example/littlefoot/LUMI%20Keys%20Block%20Default%20Program.littlefoot",
            Ranges = Enumerable.Range( -4, 9 )
                .Select( octave =>
                    {
                    // Octave -4 to +4 around C3 (48): -4 gives 0 to 23 and +4 gives 96 to 119,
                    // each spanning 24 keys, with index 4 being the unshifted 48 to 71.
                    int start = 48 + ( octave * 12 );
                    return new KeyLightRange( start, start + 23, $"Octave {( octave > 0 ? "+" : "" )}{octave} ({NoteName( start )}–{NoteName( start + 23 )})" );
                    } )
                .ToArray(),
            DefaultRangeIndex = 4
            };

        /// <summary>Any keyboard that lights a key on a NoteOn on one chosen channel.</summary>
        public static readonly KeyLightProfile GenericChannel = new()
            {
            Id = KeyLightProfileId.GenericChannel,
            Name = "Other keyboard (NoteOn lights)",
            Models = "Keyboards whose manual says a NoteOn on a chosen channel lights the key",
            Setup = "Only for a keyboard whose manual documents this. Pick its light channel; it may also play the notes aloud.",
            MinPitch = 0,
            MaxPitch = 127,
            MaxLights = 128,
            ChooseChannel = true,
            Source = "MIDI 1.0 NoteOn/NoteOff (manual compatibility option)",
            Ranges = new[]
                {
                    new KeyLightRange( 21, 108, "88 keys (A0–C8)" ),
                    new KeyLightRange( 28, 103, "76 keys (E1–G7)" ),
                    new KeyLightRange( 36, 96, "61 keys (C2–C7)" ),
                    new KeyLightRange( 36, 84, "49 keys (C2–C6)" ),
                    new KeyLightRange( 48, 72, "25 keys (C3–C5)" )
                }
            };

        /// <summary>C2 (36) to C7 (96), the range of a stock 61-key LK-S250.</summary>
        public static readonly KeyLightProfile CasioLkS250 = new()
            {
            Id = KeyLightProfileId.CasioLkS250,
            Name = "Casio LK-S250",
            Models = "Casio LK-S250 only; other Casio models are not assumed to share it",
            Setup = "Connect over USB. Lights at most four keys at once; a larger chord shows its first four.",
            MinPitch = 36,
            MaxPitch = 96,
            MaxLights = 4,
            RequiresSysEx = true,
            KeepAliveSeconds = 0.25,
            ExpirySeconds = 0.5,
            Source = "https://lk-s250-lights.example/README.md",
            Ranges = new[] { new KeyLightRange( 36, 96, "61 keys (C2–C7)" ) }
            };

        /// <summary>Every shipped profile, for choices and the Record captions.</summary>
        public static readonly KeyLightProfile[] All = { RoliLumi, GenericChannel, CasioLkS250 };

        /// <summary>The name of a pitch with its octave, C4 for middle C.</summary>
        public static string NoteName( int pitch ) => NoteNames[Math.Max( 0, pitch ) % 12] + ( Math.Max( 0, pitch ) / 12 - 1 );

        /// <summary>
        /// Index 0 is C, so pitch 60 gives "C" plus 60 / 12 - 1 = 4, that is C4; negative pitches
        /// are treated as 0.
        /// </summary>
        static string[] NoteNames => new[] { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };

        /// <summary>The profile for an id, or null when it names none.</summary>
        public static KeyLightProfile? Get( KeyLightProfileId id ) => All.FirstOrDefault( p => p.Id == id );
        }
    }
