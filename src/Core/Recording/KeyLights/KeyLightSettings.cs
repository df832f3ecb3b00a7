using System;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Json;
using Veldetro.Core.Tools;

namespace Veldetro.Core.Recording.KeyLights
    {
    /// <summary>
    /// The saved key-light setup, in the device's own settings store.
    ///
    /// The store is small and synchronous, so this rides it as one JSON blob rather
    /// than spreading fields. The blob always means a whole, normalized setup:
    /// restart reads exactly what was saved.
    /// </summary>
    public sealed class KeyLightSettings
        {
        /// <summary>The settings-store key - one string, never separate fields.</summary>
        public const string StorageKey = "KeyLights";

        /// <summary>What to light. <see cref="KeyLightProfileId.Off"/> means exactly off.</summary>
        public KeyLightProfileId Profile { get; set; }
        /// <summary>The MIDI output to light. Null while none is chosen or the device is gone.</summary>
        public string? Output { get; set; }
        /// <summary>The channel a one-channel profile uses, 1 to 16.</summary>
        public int Channel { get; set; } = 1;
        /// <summary>The lowest pitch that may be lit.</summary>
        public int Low { get; set; }
        /// <summary>The highest pitch that may be lit.</summary>
        public int High { get; set; }
        /// <summary>The brightness a profile addresses directly, 1 to 127.</summary>
        public int Velocity { get; set; } = 100;

        /// <summary>The profile definition, or null when the id is unknown.</summary>
        [JsonIgnore] public KeyLightProfile? ProfileInfo => KeyLightProfiles.Get( Profile );

        /// <summary>One sendable setup: a known profile and a real output string.</summary>
        [JsonIgnore] public bool IsOn => ProfileInfo is not null && !string.IsNullOrEmpty( Output );

        /// <summary>
        /// This setup made safe to use, in place.
        ///
        /// A profile the device cannot name or a missing output becomes off; a channel
        /// or range that escapes the keyboard falls back to the profile's own.
        /// </summary>
        public KeyLightSettings Normalized()
            {
            KeyLightProfile? profile = ProfileInfo;
            // Both checks are needed: a deserialized number outside the enum, or an id no profile
            // carries, both become off.
            if ( profile is null || !Enum.IsDefined( typeof( KeyLightProfileId ), Profile ) ) return Off();
            // The app's own echo port is never a valid light output, even when it was saved.
            if ( string.IsNullOrWhiteSpace( Output ) || ToolMidi.IsChordzyPort( Output ) ) return Off();
            if ( Channel is < 1 or > 16 ) Channel = 1;
            // Only a range the profile offers survives; anything else, including a range left from
            // another brand, falls back to the default.
            if ( !profile.Ranges.Any( r => r.Low == Low && r.High == High ) )
                {
                Low = profile.DefaultRange.Low;
                High = profile.DefaultRange.High;
                }
            Velocity = Math.Clamp( Velocity, 1, 127 );
            return this;
            }

        /// <summary>A fresh setup with key lights off.</summary>
        public static KeyLightSettings Off() => new();

        /// <summary>The settings as the one string the store keeps.</summary>
        public string ToJson() => ZJson.SerializeObject( Copy().Normalized(), new ZJsonSerializationOpts() );

        /// <summary>Reads the stored string, but never fails and never surfaces as an error.</summary>
        public static KeyLightSettings Parse( string? json )
            {
            // An empty or missing store value is the normal first-run case and simply means off.
            if ( string.IsNullOrWhiteSpace( json ) ) return Off();
            try
                {
                // A null result (for example from JSON "null") also becomes off, and a loaded
                // setup is always normalized before use.
                return ZJson.DeserializeObject<KeyLightSettings>( json )?.Normalized() ?? Off();
                }
            catch ( Exception )
                {
                // Any parse failure is deliberately swallowed so corrupt settings never block
                // startup.
                return Off();
                }
            }

        /// <summary>A setup lighting a profile on an output, over its default range.</summary>
        public static KeyLightSettings For( KeyLightProfileId id, string output )
            {
            KeyLightProfile? profile = KeyLightProfiles.Get( id );
            // With an unknown id the range stays 0 to 0, and Normalized then returns off.
            var settings = new KeyLightSettings { Profile = id, Output = output };
            if ( profile is not null )
                {
                settings.Low = profile.DefaultRange.Low;
                settings.High = profile.DefaultRange.High;
                }
            return settings.Normalized();
            }

        /// <summary>An independent copy, so the preview holds its own draft.</summary>
        public KeyLightSettings Copy() => new() { Profile = Profile, Output = Output, Channel = Channel, Low = Low, High = High, Velocity = Velocity };
        }
    }
