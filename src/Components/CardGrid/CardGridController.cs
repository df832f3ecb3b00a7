/*
 * Specializes the masonry layout for card items, passing the controller factory and ListView root
 * straight to the base class.
 */
using UnityEngine.UIElements;
using FenreVex.Data;

namespace Components.CardGrid
{
    public class CardGridController<T> : MasonryController<T, CardItemController<T>> where T : ICardItem
    {
        public CardGridController(IDataControllerFactory<T, CardItemController<T>> creator, ListView root) : base(creator, root)
        {

        }
    }
}
