/*
 * Holds one editable SoundFont zone: key and velocity ranges, tuning, envelope times, loop points,
 * extra generator and modulator strings, and the nullable generator properties described by the
 * SoundFontZoneGenerator catalogue. CopyTo transfers all of it onto a SoundFontZone row, assigning
 * the explicit fields first and the catalogue values last.
 */
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data;

namespace Veldetro.Core.Synths
{
    public class SoundFontZoneInput
        : TransientObject, ISoundFontZoneGenerators
    {
        /// <summary>
        /// These nullable properties back the ISoundFontZoneGenerators interface. Null leaves a
        /// generator unset, and SoundFontZoneGenerator.Copy carries nulls through as well.
        /// </summary>
        public short? FilterFc { get; set; }
        public short? FilterQ { get; set; }
        public short? ModEnvDelay { get; set; }
        public short? ModEnvAttack { get; set; }
        public short? ModEnvHold { get; set; }
        public short? ModEnvDecay { get; set; }
        public short? ModEnvSustain { get; set; }
        public short? ModEnvRelease { get; set; }
        public short? ModEnvToPitch { get; set; }
        public short? ModEnvToFilterFc { get; set; }
        public short? VibLfoDelay { get; set; }
        public short? VibLfoFreq { get; set; }
        public short? VibLfoToPitch { get; set; }
        public short? ModLfoDelay { get; set; }
        public short? ModLfoFreq { get; set; }
        public short? ModLfoToPitch { get; set; }
        public short? ModLfoToFilterFc { get; set; }
        public short? ModLfoToVolume { get; set; }
        public short? Pan { get; set; }
        public short? ExclusiveClass { get; set; }
        public short? ScaleTuning { get; set; }

        public string SourceFileId { get; set; }

        public string SampleId { get; set; }

        public byte KeyLow { get; set; } = 0;

        /// <summary>
        /// KeyHigh has no initializer, so it starts at 0. With KeyLow also 0, a fresh input spans
        /// only key 0 until a caller sets it, unlike VelocityHigh, which defaults to the full 127.
        /// </summary>
        public byte KeyHigh { get; set; }

        public byte VelocityLow { get; set; } = 0;

        public byte VelocityHigh { get; set; } = 127;

        public short Transpose { get; set; } = 0;

        public short FineTuneCents { get; set; } = 0;

        public short AttenuationDb { get; set; } = 0;

        public int? DelayMs { get; set; }

        public int? AttackMs { get; set; }

        public int? HoldMs { get; set; }

        public int? DecayMs { get; set; }

        public short? SustainDb { get; set; }

        public int? ReleaseMs { get; set; }

        public byte? RootKey { get; set; }

        public uint? LoopStart { get; set; }

        public uint? LoopEnd { get; set; }

        public string ExtraGenerators { get; set; }
        public string ExtraModulators { get; set; }

        public SoundFontZoneInput() : base(null)
        {
        }

        /// <summary>
        /// Overwrites every listed field of row and does not merge with values the row already
        /// holds.
        /// </summary>
        public void CopyTo(SoundFontZone row, string documentId, int order)
        {
            row.SoundFontId = documentId;
            // In an unchecked context the cast keeps only the low 16 bits, so an order of 70000
            // would be stored as 4464.
            row.Order = (ushort)order;
            row.SourceFileId = SourceFileId;
            row.SampleId = SampleId;
            row.KeyLow = KeyLow;
            row.KeyHigh = KeyHigh;
            row.VelocityLow = VelocityLow;
            row.VelocityHigh = VelocityHigh;
            row.Transpose = Transpose;
            row.FineTuneCents = FineTuneCents;
            row.AttenuationDb = AttenuationDb;
            row.DelayMs = DelayMs;
            row.AttackMs = AttackMs;
            row.HoldMs = HoldMs;
            row.DecayMs = DecayMs;
            row.SustainDb = SustainDb;
            row.ReleaseMs = ReleaseMs;
            row.RootKey = RootKey;
            row.LoopStart = LoopStart;
            row.LoopEnd = LoopEnd;
            row.ExtraGenerators = ExtraGenerators;
            row.ExtraModulators = ExtraModulators;
            // Catalogue generators are copied last through the shared delegates, so any row
            // generator property that this input leaves null is cleared.
            SoundFontZoneGenerator.Copy(this, row);
        }
    }
}
