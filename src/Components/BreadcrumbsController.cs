/*
 * Builds a breadcrumb trail from the controller's Items, rebuilding every element on each
 * RenderData call. Each item becomes a button, with a ">" label between neighbours. Only items
 * with a Path are enabled and clickable, and a click hands the item to the callback given to the
 * constructor.
 */
using System;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.WebPages;
using UnityEngine.UIElements;

namespace Components
{
    public class BreadcrumbsController : TuneUiItemsController<Breadcrumb, VisualElement>
    {
        private readonly Action<Breadcrumb> _onClick;
        
        public override void RenderData()
        {
            // Child controllers render before Root is cleared and rebuilt.
            base.RenderData();
            
            Root.Clear();
            // Drops the click handlers of the previous render so old buttons don't keep firing.
            ClearButtonCallbacks();
            for (var i = 0; i < Items.Count; ++i)
            {
                var item = Items[i];
                
                // Spacer
                if (i > 0)
                {
                    var separator = new Label
                    {
                        text = ">",
                    };
                    separator.AddToClassList("breadcrumb-separator");
                    Root.Add(separator);
                }
                
                // Example: Home(path), Songs(path), Detail(no path) gives breadcrumb-linked-0,
                // breadcrumb-linked-1 and breadcrumb-current; an earlier item with no path is
                // named breadcrumb-unlinked-i.
                var element = new Button()
                {
                    name = item.Path == null 
                        ? (i == Items.Count - 1 ? "breadcrumb-current" : "breadcrumb-unlinked-" + i)
                        : "breadcrumb-linked-" + i,
                    text = item.Title,
                };
                element.AddToClassList("btnTransparent");
                element.AddToClassList("breadcrumb-link");
                element.SetEnabled(item.Path != null);
            
                // Configure Actions
                if (item.Path != null)
                {
                    // The item is declared inside the loop, so each lambda keeps its own item
                    // rather than the last one.
                    AddButtonCallback(element, () => { _onClick.Invoke(item); });
                }

                Root.Add(element);
            }
        }

        public BreadcrumbsController(IZContext context, VisualElement root, Action<Breadcrumb> onClick) : base(context, root)
        {
            _onClick = onClick;
        }
    }
}
