/*
 * Base for the per-row controllers that ListController creates for each template instance.
 */
using IZ.Core.Contexts;
using UnityEngine.UIElements;

namespace Lib.Behaviours
{
    public abstract class ListItemController<TItem> : TuneUiItemController<TItem>
    {
        protected ListItemController(IZContext context,VisualElement root):base(context,root) { }
    }
}
