/*
 * Gives a note's pitch; BackingSequencer skips notes whose pitch is null.
 */
namespace Veldetro.Core.Sounds.Notes
{
    public interface IPitchNote
    {
        NotePitch Pitch { get; }
    }
}
