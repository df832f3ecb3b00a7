/*
 * A masonry row whose available width is the resolved width of its parent element, so Root must
 * already have a parent when that width is read.
 */
using IZ.Core.Data;
using Lib.Behaviours;
using UnityEngine.UIElements;


namespace Components.CardGrid
{
    internal class MasonryRowController<T, TC> : SectionController<T, TC, VisualElement> where T : IItemizable where TC : TuneUiItemController<T>
    {
        protected override float AvailableWidth => Root.parent.resolvedStyle.width;

        public MasonryRowController(IDataControllerFactory<T, TC> sections, VisualElement root) : base(sections, root)
        {
        }
    }
}
