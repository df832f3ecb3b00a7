/*
 * Binds a path text field and an open button into a form. Submitting parses the typed path into a
 * deep link and opens it through the app flow, without awaiting the call.
 */
using Veldetro.Core;
using System;
using Cysharp.Threading.Tasks;
using Pages;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine.UIElements;
using IZ.Core.Contexts;
using Veldetro.Core.Sitemap;

namespace Pages.Admin
{
    public class DeepLinkForm : TuneUiController
    {
        private readonly TextField _deepLinkPath;
        private readonly FormController _deepLinkForm;

        public DeepLinkForm(IZContext context, VisualElement root) : base(context, root)
        {
            _deepLinkPath = Q<TextField>("deepLinkPath");
            // The callback is synchronous, so the async open is started and then dropped with
            // Forget.
            _deepLinkForm = new FormController(Context, Q<Button>("openBtn"), () => OnClickOpenPath().Forget(), _deepLinkPath);
        }

        private async UniTask OnClickOpenPath()
        {
            await Tune.AppFlow.OpenLink(TuneDeepLink.FromPath(Context, _deepLinkPath.text), false);
        }

        public override void Dispose()
        {
            base.Dispose();
            _deepLinkForm.Dispose();
        }
    }
}
