/*
 * Carries optional overrides for a subset of the SoundFont zone generators, named after the
 * format's filter, modulation envelope, vibrato and modulation LFO, pan, exclusive-class and
 * scale-tuning operators.
 */
namespace Veldetro.Core.Synths
{
    /// <summary>
    /// The zone generators an editor can set; null leaves the SoundFont default.
    /// </summary>
    public interface ISoundFontZoneGenerators
    {
        /// <summary>
        /// A short holds a signed 16-bit generator amount, so values outside that range cannot be
        /// stored here.
        /// </summary>
        short? FilterFc { get; set; }
        short? FilterQ { get; set; }
        short? ModEnvDelay { get; set; }
        short? ModEnvAttack { get; set; }
        short? ModEnvHold { get; set; }
        short? ModEnvDecay { get; set; }
        short? ModEnvSustain { get; set; }
        short? ModEnvRelease { get; set; }
        short? ModEnvToPitch { get; set; }
        short? ModEnvToFilterFc { get; set; }
        short? VibLfoDelay { get; set; }
        short? VibLfoFreq { get; set; }
        short? VibLfoToPitch { get; set; }
        short? ModLfoDelay { get; set; }
        short? ModLfoFreq { get; set; }
        short? ModLfoToPitch { get; set; }
        short? ModLfoToFilterFc { get; set; }
        short? ModLfoToVolume { get; set; }
        short? Pan { get; set; }
        short? ExclusiveClass { get; set; }
        short? ScaleTuning { get; set; }
    }
}
