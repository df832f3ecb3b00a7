namespace Veldetro.Core.Synths
{
    /// <summary>
    /// The engine a synth file plays on. An absent kind is a SoundFont.
    /// </summary>
    public enum SynthEngineKind
    {
        Unknown = -1,
        SoundFont = 0,
        Dx7 = 1,
        Modal = 2,
        MacroOscillator = 3,
        Resonator = 4,
    }
}
