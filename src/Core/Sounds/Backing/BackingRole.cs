/*
 * Band roles; BackingVoice maps Keys to the Piano category.
 */
namespace Veldetro.Core.Sounds.Backing
{
    public enum BackingRole
    {
        Keys,
        Bass,
        Drums
    }
}
