/*
 * Unknown is the zero value, so an unset origin reads as Unknown.
 */
namespace Veldetro.Core.Synths
{
    public enum SynthOrigin
    {
        Unknown,
        Uploaded,
        Custom,
    }
}
