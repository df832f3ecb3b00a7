namespace IZ.Core.Auth
{
    /// <summary>
    /// A model owned by a user of type <typeparamref name="TUser"/>.
    /// </summary>
    public interface IAmOwned<TUser> : IOwned
    {
    }
}
