namespace IZ.Core.Auth
{
    /// <summary>
    /// A model that may belong to a user; a null UserId means nobody owns it.
    /// </summary>
    public interface IMightBeOwned
    {
        string UserId { get; }
    }
}
