/*
 * Wraps a content controller in a popup frame whose root must already contain elements named
 * closeBtn, titleLbl, container and footer. The content's Root goes into the container and an
 * optional footer into the footer slot. The content's IsVisible doubles as the open/closed flag
 * that WaitForClose polls.
 */
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Lib.UI;
using System;
using UnityEngine.UIElements;

namespace Components.Popups
{
    public class Popup : TuneUiController
    {
        private readonly PopupManager _manager;
        private readonly Button _closeButton;
        private readonly Label _titleLabel;
        private readonly VisualElement _container;
        private readonly VisualElement _footer;
        private readonly TuneUiController _content;
        private readonly Action _onClose;

        public string Title { get; }

        public Popup(PopupManager manager, VisualElement root, string title, TuneUiController content, VisualElement footer, Action onClose = null, string heading = null)
            : base(manager.Context, root)
        {
            _manager = manager;
            _onClose = onClose;

            _closeButton = this.Q<Button>("closeBtn");
            _closeButton.clicked += OnClickedClose;

            Title = title;
            _titleLabel = this.Q<Label>("titleLbl");
            // A heading, when given, replaces only the displayed text; Title keeps the plain
            // title.
            _titleLabel.text = heading ?? title;

            _container = this.Q<VisualElement>("container");
            _footer = this.Q<VisualElement>("footer");

            _content = content;
            _container.Add(content.Root);
            if (footer != null) _footer.Add(footer);

            content.IsVisible = true;
            VisualElements.SetDisplayHidden(content.Root, false);
        }

        /// <summary>
        /// Completes once either OnClosed or OnClickedClose has set the content invisible.
        /// </summary>
        public UniTask WaitForClose() => UniTask.WaitUntil(() => !_content.IsVisible);

        public void OnClosed()
        {
            _content.IsVisible = false;
            _onClose?.Invoke();
        }

        public void OnClickedClose()
        {
            _content.IsVisible = false;
            // Visibility is cleared first so a pending WaitForClose resolves; the onClose callback
            // runs only through OnClosed.
            _manager.ClosePopup(this);
        }

        public override void Dispose()
        {
            _closeButton.clicked -= OnClickedClose;
            base.Dispose();
        }
    }
}
