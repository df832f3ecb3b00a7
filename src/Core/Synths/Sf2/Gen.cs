/*
 * Names a subset of the generator operators; gaps in the numbers are operators not listed, and the
 * ushort base matches the 16-bit operator field.
 */
namespace Veldetro.Core.Synths.Sf2
{
    /// <summary>
    /// SoundFont 2.04 generator operators (§8.1.2), by their numbers in the pgen and igen records.
    /// </summary>
    public enum Gen : ushort
    {
        StartAddrsOffset = 0,
        EndAddrsOffset = 1,
        StartLoopAddrsOffset = 2,
        EndLoopAddrsOffset = 3,
        StartAddrsCoarseOffset = 4,
        EndAddrsCoarseOffset = 12,
        DelayVolEnv = 33,
        AttackVolEnv = 34,
        HoldVolEnv = 35,
        DecayVolEnv = 36,
        SustainVolEnv = 37,
        ReleaseVolEnv = 38,
        /// <summary>
        /// Links a preset zone to an instrument, as SampleId (53) links an instrument zone to a
        /// sample.
        /// </summary>
        Instrument = 41,
        KeyRange = 43,
        VelocityRange = 44,
        StartLoopAddrsCoarseOffset = 45,
        Attenuation = 48,
        EndLoopAddrsCoarseOffset = 50,
        CoarseTune = 51,
        FineTune = 52,
        SampleId = 53,
        SampleModes = 54,
        OverridingRootKey = 58,
    }
}
