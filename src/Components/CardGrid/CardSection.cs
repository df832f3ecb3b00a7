using System;
using Components.AppBar;
using Lib.Behaviours;
using IZ.Core.Data;
using Lib.UI;
using UnityEngine.UIElements;

namespace Components.CardGrid
{
    /// <summary>
    /// Card sizing metrics shared by the card grids.
    /// </summary>
    public static class CardSection
    {
        /// <summary>
        /// The metrics are read from GlobalStyles on every access rather than cached.
        /// </summary>
        public static int ItemWidth => Lib.UI.GlobalStyles.CardSizeBordered;
        public static int ItemHeight => Lib.UI.GlobalStyles.CardHeightButton;
        public static int ItemPadding => Lib.UI.GlobalStyles.GapMd;
        public static int ContentPadding => Lib.UI.GlobalStyles.GapMd;
        public static int TotalHeight => ItemHeight + ContentPadding * 2;

        /// <summary>
        /// Gaps sit only between cards. Example, with width 200 and padding 16: one card is 200,
        /// four are 4*200 + 3*16 = 848.
        /// </summary>
        public static int GetInnerWidthForItemCount(int cnt) => cnt * ItemWidth + (cnt > 1 ? (cnt - 1) * ItemPadding : 0);

        /// <summary>
        /// Each card is counted with one gap. Example: width 700 with padding 16 gives (700 - 32) /
        /// 216 = 3.09, so 3. The result is never below 1, which also keeps the row division in the
        /// grid from being by zero.
        /// </summary>
        public static int GetMaxItemsForWidth(float width) => Math.Max(1, (int)Math.Floor((width - ContentPadding * 2) / (ItemWidth + ItemPadding)));
    }

    /// <summary>
    /// A pooled strip of item controllers,
    /// each card styled as a bordered card.
    /// </summary>
    internal abstract class SectionController<T, TC, TV> : TuneUiItemPoolController<T, TC, TV>
        where T : IItemizable
        where TC : TuneUiItemController<T>
        where TV : VisualElement
    {
        private readonly IDataControllerFactory<T, TC> _sections;
        protected abstract float AvailableWidth { get; }

        /// <summary>
        /// Whether adding another card would overflow the available width.
        /// </summary>
        public bool WillNextItemOverflow => AvailableWidth < CardSection.GetInnerWidthForItemCount(Items.Count + 1) + CardSection.ContentPadding * 2;

        /// <summary>
        /// These classes are added to every created card, giving each its right margin and bordered
        /// look.
        /// </summary>
        private System.Collections.Generic.List<string> ItemClasses = new() { "marginRightMd", "borderedCard" };

        public SectionController(IDataControllerFactory<T, TC> sections, TV root) : base(sections.Context, root)
        {
            _sections = sections;
            Root.AddToClassList("paddingBottomMd");
            // A single row of cards, aligned to the bottom and centered horizontally.
            Root.contentContainer.style.flexDirection = FlexDirection.Row;
            Root.contentContainer.style.flexWrap = Wrap.NoWrap;
            Root.contentContainer.style.alignItems = Align.FlexEnd;
            // The content is sized to its cards and never shrinks.
            Root.contentContainer.style.justifyContent = Justify.Center;
            Root.contentContainer.style.flexShrink = 0f;
        }

        protected override TC CreateControllerForItem(T item)
        {
            var controller = _sections.CreateController(item);
            // Classes are added when each controller is created, so a card that comes from the
            // pool keeps its styling.
            foreach (var iClass in ItemClasses) controller.Root.AddToClassList(iClass);
            return controller;
        }
    }
}
