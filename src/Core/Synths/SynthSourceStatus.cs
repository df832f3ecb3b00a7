/*
 * Legacy is the zero value, so an unset status reads as Legacy.
 */
namespace Veldetro.Core.Synths
{
    public enum SynthSourceStatus
    {
        Legacy,
        Cataloged,
        Blocked,
    }
}
