/*
 * Adds a single data item to a UI controller: assigning ItemData calls OnDataChanging with the old
 * and new values, stores the value, and re-renders. Item returns the same value but logs a warning
 * when it is null.
 */
using IZ.Core.Contexts;
using Lib.UI;
using UnityEngine.UIElements;

namespace Lib.Behaviours
{
	public abstract class TuneUiItemController<TItem, TView> : TuneUiController<TView>
		where TView : VisualElement
	{
		private TItem? _itemData;
		public TItem? ItemData
		{
			get { return _itemData; }
			set
			{
				OnDataChanging(_itemData, value);
				_itemData = value;
				RenderData();
			}
		}

		protected virtual void OnDataChanging(TItem? oldData, TItem? newData){}
		
		public TItem Item
		{
			get
			{
				if (_itemData == null)
					ZContexts.Warning(Log, "[ITEM] {type} missing {dataType}", GetType(), typeof(TItem));
				// Returns the null anyway after warning; callers must still cope with it.
				return _itemData!;
			}
		}

		protected TuneUiItemController(IZContext context, TView root) : base(context, root) { }
	}

	public abstract class TuneUiItemController<TItem> : TuneUiItemController<TItem, VisualElement>
	{
		protected TuneUiItemController(IZContext context, VisualElement root) : base(context, root) { }
	}
}
