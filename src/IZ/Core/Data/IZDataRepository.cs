namespace IZ.Core.Data
{
    /// <summary>
    /// The data store a context reads and writes models through.
    /// </summary>
    public partial interface IZDataRepository
    {
    }
}
