/*
 * Groups the items of one masonry row under an id made from the row index; index 3 gives ItemId
 * "3".
 */
using System.Collections.Generic;
using IZ.Core.Data;

namespace Components.CardGrid
{
    internal class MasonryRowItems<T> : IItemizable<string>
    {
        public List<T> Items { get; set; } = new List<T>();

        public MasonryRowItems(int idx, params T[] items)
        {
            ItemId = idx.ToString();
            Items.AddRange(items);
        }

        public string ItemId { get; }
    }
}
