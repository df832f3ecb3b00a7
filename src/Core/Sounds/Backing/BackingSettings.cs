using System;
using IZ.Core.Observability.Analytics;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Sounds.Backing
{
    /// <summary>
    /// The player's band preferences: on or off, drums, volume (0 to 1), a style (null plays the
    /// score's own parts) and a sound per role.
    /// </summary>
    public class BackingSettings
    {
        public const double DefaultVolume = 0.8;

        public bool Enabled { get; set; } = true;
        public bool DrumsEnabled { get; set; } = true;
        public double Volume { get; set; } = DefaultVolume;
        public string StyleId { get; set; }
        public string KeysSynthId { get; set; }
        public string BassSynthId { get; set; }
        public string DrumKitId { get; set; }

        /// <summary>
        /// Brings the volume back into 0 to 1 and drops a style that no longer exists.
        /// </summary>
        public BackingSettings Normalized()
        {
            Volume = double.IsNaN(Volume) ? DefaultVolume : Math.Clamp(Volume, 0, 1);
            if (BackingStyles.ById(StyleId) == null) StyleId = null;
            return this;
        }

        public BackingSettings Copy() => (BackingSettings) MemberwiseClone();

        public bool Matches(BackingSettings other) =>
            other != null && Enabled == other.Enabled && DrumsEnabled == other.DrumsEnabled
            && Math.Abs(Volume - other.Volume) < 0.0001 && StyleId == other.StyleId
            && KeysSynthId == other.KeysSynthId && BassSynthId == other.BassSynthId && DrumKitId == other.DrumKitId;

        public void EmitChange(TuneAnalytics events, string roles) =>
            events?.Track("backing_change", new BackingChangeParams
            {
                Enabled = Enabled,
                Drums = DrumsEnabled,
                Volume = (int) Math.Round(Volume * 100),
                Style = StyleId,
                Roles = roles
            });

        public sealed class BackingChangeParams : BaseParams
        {
            public bool Enabled { get; set; }
            public bool Drums { get; set; }
            public int Volume { get; set; }
            public string Style { get; set; }
            public string Roles { get; set; }
        }
    }
}
