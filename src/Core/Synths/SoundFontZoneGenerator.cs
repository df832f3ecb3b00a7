/*
 * Defines a fixed catalogue of SoundFont zone generators. Each entry pairs a numeric generator id,
 * a display label, a min/max range and a web-render flag with getter and setter delegates on
 * ISoundFontZoneGenerators. Callers look an entry up by id or iterate All. Copy walks the
 * catalogue to move every listed value between two generator holders, so adding an entry here also
 * extends what Copy moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;

namespace Veldetro.Core.Synths
{
    public sealed class SoundFontZoneGenerator
    {
        /// <summary>
        /// Entries are grouped by purpose (filter, mod envelope, vibrato, mod LFO, misc) rather
        /// than ordered by Id, and neither ById nor Copy depends on the order. Every entry here
        /// passes true for webRenders, so none of them currently gets the app-only suffix.
        /// </summary>
        public static readonly IReadOnlyList<SoundFontZoneGenerator> All = new List<SoundFontZoneGenerator>
        {
            new SoundFontZoneGenerator(8, "Filter cutoff (cents)", 1500, 13500, true, z => z.FilterFc, (z, v) => z.FilterFc = v),
            new SoundFontZoneGenerator(9, "Filter resonance (cB)", 0, 960, true, z => z.FilterQ, (z, v) => z.FilterQ = v),
            new SoundFontZoneGenerator(25, "Mod envelope delay (timecents)", -12000, 5000, true, z => z.ModEnvDelay, (z, v) => z.ModEnvDelay = v),
            new SoundFontZoneGenerator(26, "Mod envelope attack (timecents)", -12000, 8000, true, z => z.ModEnvAttack, (z, v) => z.ModEnvAttack = v),
            new SoundFontZoneGenerator(27, "Mod envelope hold (timecents)", -12000, 5000, true, z => z.ModEnvHold, (z, v) => z.ModEnvHold = v),
            new SoundFontZoneGenerator(28, "Mod envelope decay (timecents)", -12000, 8000, true, z => z.ModEnvDecay, (z, v) => z.ModEnvDecay = v),
            new SoundFontZoneGenerator(29, "Mod envelope sustain (0.1%)", 0, 1000, true, z => z.ModEnvSustain, (z, v) => z.ModEnvSustain = v),
            new SoundFontZoneGenerator(30, "Mod envelope release (timecents)", -12000, 8000, true, z => z.ModEnvRelease, (z, v) => z.ModEnvRelease = v),
            new SoundFontZoneGenerator(7, "Mod envelope to pitch (cents)", -12000, 12000, true, z => z.ModEnvToPitch, (z, v) => z.ModEnvToPitch = v),
            new SoundFontZoneGenerator(11, "Mod envelope to filter (cents)", -12000, 12000, true, z => z.ModEnvToFilterFc, (z, v) => z.ModEnvToFilterFc = v),
            new SoundFontZoneGenerator(23, "Vibrato delay (timecents)", -12000, 5000, true, z => z.VibLfoDelay, (z, v) => z.VibLfoDelay = v),
            new SoundFontZoneGenerator(24, "Vibrato rate (cents)", -16000, 4500, true, z => z.VibLfoFreq, (z, v) => z.VibLfoFreq = v),
            new SoundFontZoneGenerator(6, "Vibrato depth (cents)", -12000, 12000, true, z => z.VibLfoToPitch, (z, v) => z.VibLfoToPitch = v),
            new SoundFontZoneGenerator(21, "Mod LFO delay (timecents)", -12000, 5000, true, z => z.ModLfoDelay, (z, v) => z.ModLfoDelay = v),
            new SoundFontZoneGenerator(22, "Mod LFO rate (cents)", -16000, 4500, true, z => z.ModLfoFreq, (z, v) => z.ModLfoFreq = v),
            new SoundFontZoneGenerator(5, "Mod LFO to pitch (cents)", -12000, 12000, true, z => z.ModLfoToPitch, (z, v) => z.ModLfoToPitch = v),
            new SoundFontZoneGenerator(10, "Mod LFO to filter (cents)", -12000, 12000, true, z => z.ModLfoToFilterFc, (z, v) => z.ModLfoToFilterFc = v),
            new SoundFontZoneGenerator(13, "Mod LFO to volume (cB)", -960, 960, true, z => z.ModLfoToVolume, (z, v) => z.ModLfoToVolume = v),
            new SoundFontZoneGenerator(17, "Pan (0.1%)", -500, 500, true, z => z.Pan, (z, v) => z.Pan = v),
            new SoundFontZoneGenerator(57, "Exclusive class (choke group)", 0, 127, true, z => z.ExclusiveClass, (z, v) => z.ExclusiveClass = v),
            new SoundFontZoneGenerator(56, "Scale tuning (cents per key)", 0, 1200, true, z => z.ScaleTuning, (z, v) => z.ScaleTuning = v),
        };

        public ushort Id { get; private set; }
        public string Label { get; private set; }
        /// <summary>
        /// Min and Max are only stored for callers. Nothing in this class clamps values to them, so
        /// Set accepts any short or null.
        /// </summary>
        public short Min { get; private set; }
        public short Max { get; private set; }
        public bool WebRenders { get; private set; }
        /// <summary>
        /// Get and Set read and write one nullable property of a zone, where null means the
        /// generator is unset on that zone.
        /// </summary>
        public Func<ISoundFontZoneGenerators, short?> Get { get; private set; }
        public Action<ISoundFontZoneGenerators, short?> Set { get; private set; }

        private SoundFontZoneGenerator(ushort id, string label, short min, short max, bool webRenders,
            Func<ISoundFontZoneGenerators, short?> get, Action<ISoundFontZoneGenerators, short?> set)
        {
            Id = id;
            Label = label;
            Min = min;
            Max = max;
            WebRenders = webRenders;
            Get = get;
            Set = set;
        }

        /// <summary>
        /// Scans All in a linear search and returns null when no entry has the given id. For
        /// example, ById(0) returns null because no entry uses 0.
        /// </summary>
        public static SoundFontZoneGenerator ById(ushort id)
        {
            return All.FirstOrDefault(g => g.Id == id);
        }

        /// <summary>
        /// Writes every catalogue value to the target, nulls included, so a target property set
        /// earlier is cleared when the source leaves it unset. Properties that are not in All are
        /// left untouched.
        /// </summary>
        public static void Copy(ISoundFontZoneGenerators from, ISoundFontZoneGenerators to)
        {
            foreach (var generator in All)
            {
                generator.Set(to, generator.Get(from));
            }
        }

        /// <summary>
        /// Appends " (app only)" when WebRenders is false, so a label "Pan (0.1%)" would then show
        /// as "Pan (0.1%) (app only)".
        /// </summary>
        public string DisplayLabel => WebRenders ? Label : Label + " (app only)";
    }
}
