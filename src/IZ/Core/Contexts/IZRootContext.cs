namespace IZ.Core.Contexts
{
    /// <summary>
    /// The app-wide context that request contexts hang off.
    /// </summary>
    public interface IZRootContext : IZContext
    {
    }
}
