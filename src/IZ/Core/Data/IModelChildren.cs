namespace IZ.Core.Data
{
    /// <summary>
    /// A model whose children are keyed by a <typeparamref name="T"/> within it.
    /// </summary>
    public interface IModelChildren<T>
    {
    }
}
