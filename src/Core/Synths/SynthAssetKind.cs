/*
 * Kinds of synth asset; SoundFont is 0, the default.
 */
namespace Veldetro.Core.Synths
{
    public enum SynthAssetKind
    {
        SoundFont,
        Patch,
    }
}
