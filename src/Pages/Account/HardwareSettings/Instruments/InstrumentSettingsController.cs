/*
 * Account sub-page that holds the instrument device list. The list is registered as a child
 * controller with no selection callback and is given the config element for its settings panel.
 * The refresh button re-runs RenderData.
 */
using Lib.UI;
using Veldetro.Core.Sitemap.Account;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Instruments
{
    public class InstrumentSettingsController : AccountScreenSubPageController<InstrumentsAccountPage>
    {
        private readonly Button _refreshButton;
        private readonly InstrumentListController _deviceList;

        public InstrumentSettingsController(AccountScreen context, VisualElement root, VisualElement instrumentConfig, int tabIdx = -1) : base(context, root, tabIdx)
        {
            // The callback is null, so the rows act only through their own config buttons.
            _deviceList = AddController<InstrumentListController>(new InstrumentListController(Context, Q<ListView>("deviceList"),null,  instrumentConfig));
            _refreshButton = Q<Button>("refreshDevicesBtn");
            _refreshButton.clicked += RenderData;
            _refreshButton.SetEnabled(true);
        }

        public override void Dispose()
        {
            // Unhooks the refresh handler before base disposal.
            _refreshButton.clicked -= RenderData;
            base.Dispose();
        }
    }
}
