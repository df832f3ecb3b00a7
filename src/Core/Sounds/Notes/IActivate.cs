/*
 * Reports through IsActive whether something is currently active.
 */
namespace Veldetro.Core.Sounds.Notes
{
    public interface IActivate
    {
        bool IsActive { get; }
    }
}
