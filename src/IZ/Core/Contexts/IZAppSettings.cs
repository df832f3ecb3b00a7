namespace IZ.Core.Contexts
{
    /// <summary>
    /// The settings an app loads at start.
    /// </summary>
    public interface IZAppSettings
    {
    }
}
