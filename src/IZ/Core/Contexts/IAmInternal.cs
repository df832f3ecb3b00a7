namespace IZ.Core.Contexts
{
    /// <summary>
    /// Marks framework plumbing that is not part of the app's own surface.
    /// </summary>
    public interface IAmInternal
    {
    }
}
