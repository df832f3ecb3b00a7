/*
 * Lists connected instrument devices, leaving out those with the Unknown category, and re-renders
 * whenever the instruments service reports a device ready, disconnected or changed in volume. It
 * owns at most one config controller at a time. That controller is built into a shared config
 * element, shown in a popup, and disposed through CloseConfig.
 */
using System.Linq;
using Audio.Instruments;
using Components.Popups;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Instruments
{
    public class InstrumentListController : ListController<InstrumentDevice, InstrumentSelectionController>
    {
        private readonly VisualElement         _instrumentConfig;
        /// <summary>
        /// Non-null only while a config panel is open; OnClickedConfig replaces it and CloseConfig
        /// clears it.
        /// </summary>
        private          InstrumentConfigController? _instrumentConfigController;

        public InstrumentListController(IZ.Core.Contexts.IZContext context, ListView list, System.Action<InstrumentDevice> callback, VisualElement instrumentConfig) : base(context, list, callback)
        {
            _instrumentConfig = instrumentConfig;
            // The config element starts hidden.
            _instrumentConfig.SetDisplayHidden(true);
            Tune.AudioVideo.Instruments.OnDeviceReady.AddListener(OnDeviceChange);
            Tune.AudioVideo.Instruments.OnDeviceDisconnected.AddListener(OnDeviceChange);
            Tune.AudioVideo.Instruments.OnDeviceVolumeChanged.AddListener(OnDeviceChange);
        }

        /// <summary>
        /// Every device event reloads the full list rather than updating one row.
        /// </summary>
        private void OnDeviceChange(InstrumentDevice device) => RenderData();

        public void CloseConfig()
        {
            // Also bound to the config panel's close button.
            _instrumentConfigController?.Dispose();
            _instrumentConfigController = null;
        }

        public Popup OnClickedConfig(InstrumentDevice instrument)
        {
            // The previous panel is disposed first, because every panel binds to the same config
            // element and its handlers.
            CloseConfig();
            _instrumentConfigController = new InstrumentConfigController(this, _instrumentConfig, instrument);
            // Returns the popup so the row that opened it can await its closing.
            return Tune.AppFlow.Popups.ShowPopup(instrument.Instrument.DisplayName, _instrumentConfigController);
        }

        public override void RenderData()
        {
            // Refreshes Items from the service before the base render draws the rows.
            LoadDevices();
            base.RenderData();
        }

        private void LoadDevices()
        {
            var devices = Tune.AudioVideo.Instruments.ConnectedDevices
                .Where(d => d.Instrument.Category != Veldetro.Core.Users.Instruments.DeviceCategory.Unknown).ToList();
            Log.Debug("[DEVICES] {devices}", devices.Select(d => d.Instrument.DeviceKey));
            Items = devices;
        }

        public async UniTask ReLoadDevices()
        {
            // Asks the service to rescan, then rebuilds Items from the refreshed device list.
            await Tune.AudioVideo.Instruments.Refresh();
            LoadDevices();
        }

        protected override InstrumentSelectionController? CreateController(VisualElement container)
        {
            return new InstrumentSelectionController(this, container);
        }

        public override void Dispose()
        {
            Tune.AudioVideo.Instruments.OnDeviceReady.RemoveListener(OnDeviceChange);
            Tune.AudioVideo.Instruments.OnDeviceDisconnected.RemoveListener(OnDeviceChange);
            Tune.AudioVideo.Instruments.OnDeviceVolumeChanged.RemoveListener(OnDeviceChange);
            // Also disposes any config panel still open.
            _instrumentConfigController?.Dispose();
            base.Dispose();
        }
    }
}
