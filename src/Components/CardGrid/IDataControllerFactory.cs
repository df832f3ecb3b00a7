using IZ.Core.Observability;

namespace Components.CardGrid
{
    /// <summary>
    /// Builds the item controller that shows one data item in a card list.
    /// </summary>
    public interface IDataControllerFactory<TData, TController> : IHaveContext
    {
        TController CreateController(TData data);
    }
}
