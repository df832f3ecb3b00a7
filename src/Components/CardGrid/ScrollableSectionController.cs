/*
 * A section that scrolls sideways only. The horizontal scroller appears when needed and the
 * vertical one stays hidden.
 */
using IZ.Core.Data;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.CardGrid
{
    internal class ScrollableSectionController<T, TC> : SectionController<T, TC, ScrollView>
        where T : IItemizable where TC : TuneUiItemController<T>
    {
        /// <summary>
        /// Width is measured from the content viewport rather than from the scroll view itself.
        /// </summary>
        protected override float AvailableWidth => Root.contentViewport.resolvedStyle.width;

        public ScrollableSectionController(IDataControllerFactory<T, TC> sections, ScrollView root) : base(sections, root)
        {
            Root.horizontalScrollerVisibility = ScrollerVisibility.Auto;
            Root.verticalScrollerVisibility = ScrollerVisibility.Hidden;
            // Stretch makes children fill the viewport across its cross axis.
            Root.contentViewport.style.alignItems = Align.Stretch;
        }
    }
}
