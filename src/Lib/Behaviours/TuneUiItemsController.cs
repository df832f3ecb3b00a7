/*
 * Base controllers that hold a list of items identified by ItemId. The Items setter merges by id
 * without rendering. AddItems and SetItems change the list and then render. The pool variant also
 * creates one child controller per item and attaches it to the view.
 */
using System.Collections.Generic;
using System.Linq;
using IZ;
using IZ.Core.Contexts;
using IZ.Core.Data;
using UnityEngine.UIElements;

namespace Lib.Behaviours
{
	public abstract class TuneUiItemsController<TItem, TView> : TuneUiController<TView>
		where TItem : IItemizable
		where TView : VisualElement
	{
		protected readonly List<TItem> _items = new();
		
		public List<TItem> Items
		{
			get { return _items; }
			set
			{
				// Remove old items not in new list
				var numRemoved = _items.RemoveAll(oi => value.All(ni => oi.ItemId != ni.ItemId));
				
				// Add new items not in old list
				var tmp = value.Where(ni => _items.All(oi => oi.ItemId != ni.ItemId)).ToList();
				_items.AddRange(tmp);
				
				ZContexts.Verbose(Log, "[UI] added {add}, removed {rem} from {type}", tmp.Count, numRemoved, GetType().Name);
			}
		}
		public virtual void AddItems(params TItem[] items)
		{
			_items.AddRange(items);
			RenderData();
		}
		
		public virtual void SetItems(params TItem[] items)
		{
			_items.Clear();
			_items.AddRange(items);
			RenderData();
		}

		public void ClearItems() => SetItems();

		protected TuneUiItemsController(IZContext context, TView root) : base(context, root) { }
	}

	public abstract class TuneUiItemPoolController<T, TC, TV> : TuneUiItemsController<T, TV> 
		where T : IItemizable 
		where TC: TuneUiItemController<T>
		where TV : VisualElement
	{
		protected abstract TC CreateControllerForItem(T item);

		public override void SetItems(params T[] items)
		{
			// Old item controllers are disposed and their elements detached before the list is
			// rebuilt.
			RemoveAllControllers<TC>(true);
			_items.Clear();
			AddItems(items);
		}

		protected List<TC> GetCurrentItemControllers()
		{
			return GetControllers<TC>();
		}
		
		public override void AddItems(params T[] data)
		{
			foreach (var t in data)
			{
				var c = CreateControllerForItem(t);
				AddControllerToView(c).Root.AddToClassList("marginRightMd");
				// Items returns the backing list, so this adds to _items directly.
				Items.Add(t);
			}

			// Renders once after the whole batch has been added.
			RenderData();
		}
		
		public TuneUiItemPoolController(IZContext context, TV root) : base(context, root) { }
	}
}
