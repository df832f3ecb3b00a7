/*
 * A single clickable card. The constructor finds the select button, about label and cover image in
 * its visual tree, starts loading the cover for the given item, and wires pointer, focus and click
 * events. Clicking the card or its button raises OnSelectedItem with the current ItemData.
 * RenderData refreshes the title, cover and about text from ItemData. The about label appears on
 * hover or focus only when it holds non-blank text.
 */
using System;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine.Events;
using UnityEngine.UIElements;
using FenreVex.Data;

namespace Components.CardGrid
{
    public class CardItemController<T> : TuneUiItemController<T> where T : ICardItem
    {
        public CardItemController(IZContext context, VisualElement root, T item = default, Action<T> callback = null) : base(context, root)
        {
            _selectBtn = Q<Button>("selectBtn");
            _aboutLbl = Q<Label>("aboutLbl");
            _coverImg = Q<Image>("coverImg");

            // Loading starts from the item argument before ItemData is assigned and is not
            // awaited, so the constructor returns before the image arrives.
            SetCardImage(_coverImg, item).Forget();
            ItemData = item;

            Root.style.width = GlobalStyles.CardSizeBordered;
            // A null callback adds no listener; otherwise the callback receives every item raised
            // by OnSelectedItem.
            if (callback != null) OnSelectedItem.AddListener((v) => callback(v));

            Root.RegisterCallback<PointerEnterEvent>(OnHover);
            Root.RegisterCallback<PointerLeaveEvent>(OnHoverOut);
            Root.RegisterCallback<FocusInEvent>((_) => ShowAbout());
            Root.RegisterCallback<FocusOutEvent>((_) => HideAbout());
            Root.RegisterCallback<ClickEvent>(OnClick);
            AddButtonCallback(_selectBtn, OpenItem);

            // The label starts hidden, so it shows only after a hover or focus.
            HideAbout();
        }

        private void OnClick(ClickEvent evt)
        {
            OpenItem();
        }


        private void OnHover(PointerEnterEvent evt)
        {
            ShowAbout();
        }

        private void OnHoverOut(PointerLeaveEvent evt)
        {
            HideAbout();
        }

        private void ShowAbout()
        {
            VisualElements.SetDisplayVisible(_aboutLbl, !string.IsNullOrWhiteSpace(_aboutLbl.text));
        }

        private void HideAbout()
        {
            VisualElements.SetDisplayVisible(_aboutLbl, false);
        }

        /// <summary>
        /// Builds the card's visual tree from a fresh instance of the app theme's song card
        /// template.
        /// </summary>
        public CardItemController(IZContext context, T item = default, Action<T> callback = null) : this(context, TuneUnityApp.Singleton.Theme.SongCardTemplate.Instantiate(), item, callback)
        { }

        private void OpenItem()
        {
            // A click before any data is set logs a warning and raises no event.
            if (ItemData == null)
            {
                ZContexts.Warning(Log, "[ITEM] {t} had no data to click", this);
                return;
            }

            OnSelectedItem.Invoke(ItemData);
        }

        private readonly Button _selectBtn;
        private readonly Label _aboutLbl;
        private readonly Image _coverImg;

        public UnityEvent<T> OnSelectedItem = new UnityEvent<T>();


        /// <summary>
        /// Title and about text become null when ItemData is null, and the cover is reloaded on
        /// every render.
        /// </summary>
        public override void RenderData()
        {
            base.RenderData();

            _selectBtn.text = ItemData?.Title;
            SetCardImage(_coverImg, ItemData).Forget();
            _aboutLbl.text = ItemData?.About;
        }
    }
}
