/*
 * One row of the device list, showing the device name, the synth's item id and a volume icon. The
 * config button, the muted config button and the synth button all open the config popup through
 * the list controller. The row re-renders after that popup closes.
 */
using Audio.Instruments;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Instruments
{
    public class InstrumentSelectionController : ListItemController<InstrumentDevice>
    {
        private readonly InstrumentListController _controller;


        private readonly Label         _nameLabel;
        private readonly Button        _synthBtn;
        private readonly Button        _configBtn;
        private readonly Button        _configBtnMuted;
        private readonly VisualElement _volMuteIcon;
        private readonly VisualElement _volLowIcon;
        private readonly VisualElement _volFullIcon;

        public override void RenderData()
        {
            // Does nothing until an item has been bound.
            if (ItemData == null) return;

            // Without its own synthesizer, the row shows the default for the instrument's
            // category.
            var currentSynth = Item.Instrument.Synthesizer ?? Tune.Me.SynthDefCache.DefaultForInstrumentCategory(Item.Instrument.InstrumentCategory);
            
            _nameLabel.text = Item.Instrument.DisplayName;
            _synthBtn.text  = currentSynth.ItemId;
            // Exactly one volume icon is visible. Volume 0 or less shows mute, 30 shows low, and
            // 50 or more shows full.
            _volMuteIcon.SetDisplayHidden(Item.Instrument.Volume > 0);
            _volLowIcon.SetDisplayHidden(Item.Instrument.Volume <= 0  || Item.Instrument.Volume >= 50);
            _volFullIcon.SetDisplayHidden(Item.Instrument.Volume < 50);
        }
        
        private async UniTask UpdateItem()
        {
            // Waits for the popup to close, then re-renders so synth and volume changes made in it
            // appear in the row.
            await _controller.OnClickedConfig(Item).WaitForClose();
            RenderData();
        }

        public InstrumentSelectionController(InstrumentListController controller, VisualElement visualElement) : base(controller.Context, visualElement)
        {
            _controller    = controller;
            _nameLabel     = visualElement.Q<Label>("name");
            _synthBtn      = visualElement.Q<Button>("synthBtn");
            _configBtn     = visualElement.Q<Button>("configBtn");
            _configBtnMuted = visualElement.Q<Button>("configBtnMuted");
            // The volume icons are found inside the synth button, not the row root.
            _volMuteIcon   =  _synthBtn.Q<VisualElement>("volMuteIcon");
            _volLowIcon    =  _synthBtn.Q<VisualElement>("volLowIcon");
            _volFullIcon   =  _synthBtn.Q<VisualElement>("volFullIcon");
            // All three buttons use the same handler.
            _configBtn.clicked += OnClickedConfig;
            _configBtnMuted.clicked += OnClickedConfig;
            _synthBtn.clicked += OnClickedConfig;
        }

        private void OnClickedConfig() => UpdateItem().Forget();

        public override void Dispose()
        {
            _configBtn.clicked -= OnClickedConfig;
            _configBtnMuted.clicked -= OnClickedConfig;
            _synthBtn.clicked  -= OnClickedConfig;
            base.Dispose();
        }
    }
}
