/*
 * Subdivision choices; None is 0, the default.
 */
namespace Veldetro.Core.Sounds.Metronome
{
    public enum MetronomeSubdivision
    {
        None = 0,
        Eighths,
        Triplets,
        Sixteenths
    }
}
