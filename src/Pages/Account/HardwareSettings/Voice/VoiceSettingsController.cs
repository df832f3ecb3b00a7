/*
 * Shows the microphones in a dropdown and starts the one chosen. RenderData fills the choices and
 * selects the current device without raising the change callback. A user's selection goes to
 * OnDeviceChanged, which starts the matching device, or stops the current one when no name
 * matches. With a null manager, both methods return without doing anything.
 */
using System.Linq;
using Audio.Wave;
using Veldetro.Core.Sitemap.Account;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Voice
{
    /// <summary>
    /// The microphones tab: lists the microphones found and starts the one chosen.
    /// </summary>
    public class VoiceSettingsController : AccountScreenSubPageController<MicrophonesAccountPage>
    {
        private readonly DropdownField _microphonesDropdown;
        private readonly IMicrophoneManager _microphones;

        public VoiceSettingsController(AccountScreen context, VisualElement root, int tabIdx = -1)
            : base(context, root, tabIdx)
        {
            _microphones = Tune.AudioVideo.Microphones;
            _microphonesDropdown = Q<DropdownField>("microphones");
            _microphonesDropdown.RegisterValueChangedCallback(OnDeviceChanged);
        }

        private void OnDeviceChanged(ChangeEvent<string> evt)
        {
            if (_microphones == null) return;
            var device = _microphones.AllDevices.FirstOrDefault(m => m.Name == evt.newValue);
            // Picking the device that is already current is ignored, so it is not started a second
            // time.
            if (_microphones.CurrentDevice == device) return;
            if (device == null)
            {
                _microphones.CurrentDevice?.Stop();
                return;
            }

            device.Start();
        }

        public override void RenderData()
        {
            base.RenderData();
            if (_microphones == null) return;
            _microphonesDropdown.choices = _microphones.AllDevices.Select(m => m.Name).ToList();
            // SetValueWithoutNotify keeps a render from feeding back into OnDeviceChanged and
            // restarting a device.
            _microphonesDropdown.SetValueWithoutNotify(_microphones.CurrentDevice?.Name);
            Log.Debug("[MIC] {name}", _microphones.CurrentDevice?.Name);
        }
    }
}
