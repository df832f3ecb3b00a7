namespace IZ.Core.Data
{
    /// <summary>
    /// An item of a list, told apart from the others by its id.
    /// </summary>
    public interface IItemizable
    {
        string ItemId { get; }
    }
}
