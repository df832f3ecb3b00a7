using System;

namespace Veldetro.Core.Recording.KeyLights
    {
    /// <summary>
    /// Turns a profile and a pitch into the bytes a keyboard understands - and is the
    /// only place a key-light message is constructed.
    ///
    /// The bytes are pure data: no MIDI framing, no output. Being a Core value,
    /// invalid input is a programming error and throws rather than returning null.
    /// </summary>
    public static class KeyLightEncoder
        {
        /// <summary>ROLI green (velocity 64), for a key with no known hand.</summary>
        public const byte RoliExpected = 64;
        /// <summary>
        /// Right- and left-hand colors are velocities the ROLI stock program maps to hues.
        /// </summary>
        public const byte RoliRightHand = 85;
        public const byte RoliLeftHand = 22;

        /// <summary>The color of a key already played, so played keys stay visible.</summary>
        public const byte RoliPlayed = 104;

        /// <summary>
        /// Right hand blue (85), left hand lime (22) - hue-spaced so both read from afar.
        /// A note with no hand the library knows goes out green, never a guessed color.
        /// </summary>
        public static byte RoliColor( GuideKey key )
            {
            // Played wins over hand, so a played key shows the played color whatever its hand.
            if ( key.Played ) return RoliPlayed;
            return key.Hand switch
                {
                    KeyHand.Right => RoliRightHand,
                    KeyHand.Left => RoliLeftHand,
                    _ => RoliExpected
                };
            }

        /// <summary>
        /// The velocity to send for a key under this profile: the key's color on ROLI,
        /// the saved brightness on a generic keyboard, and 1 otherwise.
        /// </summary>
        public static byte VelocityFor( KeyLightSettings settings, GuideKey key ) => settings.Profile switch
            {
            KeyLightProfileId.RoliLumi => RoliColor( key ),
            KeyLightProfileId.GenericChannel => (byte) Math.Clamp( settings.Velocity, 1, 127 ),
            _ => 1
            };

        /// <summary>A key to light this color, or change a key already lit to it.</summary>
        public static byte[] LightOn( KeyLightSettings settings, byte pitch, byte velocity )
            {
            // Checked before the profile switch, so a bad pitch throws the range error even when
            // lights are off.
            Check( pitch );
            return settings.Profile switch
                {
                    KeyLightProfileId.RoliLumi => new byte[] { 0x90, pitch, (byte) Math.Clamp( (int) velocity, 1, 127 ) },
                    KeyLightProfileId.GenericChannel => new byte[] { (byte) ( 0x90 | Channel( settings ) ), pitch, (byte) Math.Clamp( (int) velocity, 1, 127 ) },
                    KeyLightProfileId.CasioLkS250 => new byte[] { 0xF0, 0x44, 0x7E, 0x7E, 0x7F, 0x02, 0x00, pitch, 0x01, 0xF7 },
                    // No light protocol means nothing may be encoded: a note or a panic
                    // reset to a keyboard that never agreed to either is the one unsafe
                    // thing this type could emit. The caller is expected to check
                    // IsOn first; throwing makes that an enforced precondition.
                    _ => throw new InvalidOperationException( "Key lights are off" )
                };
            }

        /// <summary>A key to put out: one that left the guide or this session's lights.</summary>
        public static byte[] LightOff( KeyLightSettings settings, byte pitch )
            {
            Check( pitch );
            return settings.Profile switch
                {
                    KeyLightProfileId.RoliLumi => new byte[] { 0x80, pitch, 0x00 },
                    KeyLightProfileId.GenericChannel => new byte[] { (byte) ( 0x80 | Channel( settings ) ), pitch, 0x00 },
                    KeyLightProfileId.CasioLkS250 => new byte[] { 0xF0, 0x44, 0x7E, 0x7E, 0x7F, 0x02, 0x00, pitch, 0x00, 0xF7 },
                    // As for LightOn: this type never encodes without a protocol.
                    // The caller is expected to check IsOn first; throwing makes
                    // that an enforced precondition.
                    _ => throw new InvalidOperationException( "Key lights are off" )
                };
            }

        /// <summary>The keep-alive message the Casio profile sends while keys are lit.</summary>
        public static readonly byte[] CasioPing = {
            0xF0, 0x44, 0x7E, 0x7E, 0x7F,
            0x00, 0x03,
            0xF7
        };

        /// <summary>
        /// A fresh clone each time, so a caller that edits the returned frame cannot change the
        /// shared CasioPing. Null means the profile needs no keep-alive.
        /// </summary>
        public static byte[]? Ping( KeyLightSettings settings ) => settings.Profile switch
            {
            KeyLightProfileId.CasioLkS250 => (byte[]) CasioPing.Clone(),
            _ => null
            };

        /// <summary>The saved channel as the 0-15 a status byte carries.</summary>
        static int Channel( KeyLightSettings settings ) => Math.Clamp( settings.Channel, 1, 16 ) - 1;

        /// <summary>A pitch past 127 is a bug in the state machine, never valid performer input.</summary>
        static void Check( byte pitch )
            {
            // A byte can reach 255, but a data byte above 127 would be read by the keyboard as a
            // status byte.
            if ( pitch > 127 ) throw new ArgumentOutOfRangeException( nameof( pitch ), pitch, "MIDI note numbers stop at 127" );
            }
        }
    }
