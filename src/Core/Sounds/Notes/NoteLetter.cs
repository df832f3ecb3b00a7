/*
 * Staff letters numbered 0 to 6 upward from C.
 */
namespace Veldetro.Core.Sounds.Notes
{
    public enum NoteLetter
    {
        C = 0,
        D = 1,
        E = 2,
        F = 3,
        G = 4,
        A = 5,
        B = 6
    }
}
