/*
 * Keeps the webcam dropdown and preview image in step with the video manager. RenderData fills the
 * choices and picks the previewed, current or first device. A change of selection, or a render
 * while visible, calls ShowPreview, which stops the previous device and starts the new one.
 * _previewing holds the one device this tab has started, and hiding or disposal stops it through
 * StopPreview.
 */
using System.Linq;
using Audio.Video;
using Cysharp.Threading.Tasks;
using Veldetro.Core.Sitemap.Account;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Video
{
    /// <summary>
    /// The webcams tab: lists the cameras found and shows a preview of the one chosen while the
    /// tab is visible.
    /// </summary>
    public class VideoSettingsController : AccountScreenSubPageController<WebCamsAccountPage>
    {
        /// <summary>
        /// The same handle is passed to every Start and Stop, pairing each stop with this tab's
        /// start.
        /// </summary>
        private const string PreviewHandle = "settings";

        private readonly DropdownField _webCamsDropdown;
        private readonly Image _preview;
        private readonly IVideoManager _video;
        private IWebCamDevice _previewing;

        public VideoSettingsController(AccountScreen context, VisualElement root, int tabIdx = -1)
            : base(context, root, tabIdx)
        {
            _video = Tune.AudioVideo.Video;
            _webCamsDropdown = Q<DropdownField>("webcams");
            _preview = Q<Image>("preview");
            _webCamsDropdown.RegisterValueChangedCallback(evt => ShowPreview(evt.newValue).Forget());
        }

        private async UniTask ShowPreview(string deviceName)
        {
            var device = _video?.AllDevices.FirstOrDefault(d => d.DeviceName == deviceName);
            // Choosing the device already previewed does nothing, so a render while visible does
            // not restart the camera.
            if (device == _previewing) return;
            StopPreview();
            if (device == null) return;
            // Set before the await, so a second selection made during the start sees this device
            // and stops it.
            _previewing = device;
            _preview.image = await device.Start(PreviewHandle);
        }

        private void StopPreview()
        {
            _previewing?.Stop(PreviewHandle);
            _previewing = null;
            _preview.image = null;
        }

        public override void RenderData()
        {
            base.RenderData();
            if (_video == null) return;
            var names = _video.AllDevices.Select(d => d.DeviceName).ToList();
            _webCamsDropdown.choices = names;
            // Prefers the device already previewing, then the manager's current one, then the
            // first listed; with no devices, current is null and no preview starts.
            var current = _previewing?.DeviceName ?? _video.CurrentDevice?.DeviceName ?? names.FirstOrDefault();
            _webCamsDropdown.SetValueWithoutNotify(current);
            if (IsVisible && current != null) ShowPreview(current).Forget();
        }

        protected override void OnBecameHidden()
        {
            StopPreview();
            base.OnBecameHidden();
        }

        public override void Dispose()
        {
            StopPreview();
            base.Dispose();
        }
    }
}
