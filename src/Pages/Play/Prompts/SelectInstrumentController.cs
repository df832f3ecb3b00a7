/*
 * Asks the player to press a key on a connected instrument, use the virtual keyboard, or just
 * listen, and returns the input device to record from. RenderData shows either the prompt or the
 * "missing" panel, depending on how many MIDI devices are connected. SelectInstrument waits on the
 * ListenForAnyInstrument listener and on the flags the buttons set. Hiding the view cancels the
 * wait.
 */
using Audio.Instruments;
using Audio.Midi;
using Audio.Midi.VirtualKeyboard;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using System.Collections.Generic;
using Veldetro.Midi.Recording;
using UnityEngine.UIElements;

namespace Pages.Play.Prompts
{
    public class SelectInstrumentController : TuneUiController
    {
        readonly VisualElement _prompt;
        readonly VisualElement _missing;
        readonly VisualElement _virtual;
        private List<InstrumentDevice> _validInstruments = new List<InstrumentDevice>();
        private bool _canceled = false;
        readonly Button _virtualBtn;
        /// <summary>
        /// Lets the caller tell a null returned for "just listen" from one returned on cancel.
        /// </summary>
        public bool JustListenRequested { get; private set; }
        readonly ListenForAnyInstrument _instrumentListener;

        public SelectInstrumentController(
            IZ.Core.Contexts.IZContext context,
            VisualElement root)
        :base(context, root)
        {
            _prompt = Q<VisualElement>("prompt");
            _missing = Q<VisualElement>("missing");
            _virtual = Q<VisualElement>("virtual");
            _virtualBtn = Q<Button>("virtualBtn");
            _instrumentListener = new ListenForAnyInstrument(Tune);
            this.AddButtonCallback(Q<Button>("missingBtn"), OnClickedMissing);
            this.AddButtonCallback(_virtualBtn, () => Tune.AppFlow.VirtualKeyboard.PassNextPrompt());
            this.AddButtonCallback(Q<Button>("listenBtn"), () =>
            {
                JustListenRequested = true;
            });
        }

        private void OnClickedMissing()
        {
            Tune.AppFlow.Contact();
        }

        public override void RenderData()
        {
            base.RenderData();
            _validInstruments = Tune.AudioVideo.Instruments.ConnectedMidiDevices;
            // With no connected devices, the "missing" panel shows instead of the prompt.
            VisualElements.SetDisplayVisible(_prompt, _validInstruments.Count > 0);
            VisualElements.SetDisplayVisible(_missing, _validInstruments.Count <= 0);
        }

        protected override void OnBecameHidden()
        {
            base.OnBecameHidden();
            // Ends any SelectInstrument wait in progress, which then returns null.
            _canceled = true;
            _instrumentListener.Stop();
        }

        public async UniTask<IRecordingInputDevice> SelectInstrument(
            bool allowVirtual,
            IRecordingInputDevice selected)
        {
            RenderData();
            // The flags are reset before listening starts, so a cancel or listen request left from
            // an earlier call does not end this one.
            _canceled = false;
            JustListenRequested = false;
            _instrumentListener.SelectDevice();
            VisualElements.SetDisplayVisible(_virtual, allowVirtual);
            if (allowVirtual)
                Tune.AppFlow.VirtualKeyboard.ShowNextPrompt().Forget();
            try
            {
                // Ends on the first of these: a key pressed on an instrument, the view hidden,
                // "listen" tapped, or the virtual keyboard prompt passed when virtual input is
                // allowed.
                await UniTask.WaitUntil(
                    () => _instrumentListener.HasFinishedPressing || _canceled || JustListenRequested
                        || (allowVirtual && Tune.AppFlow.VirtualKeyboard.NextPromptPassed));
            }
            finally
            {
                // Runs even when the wait throws, so the keyboard is closed and the listener
                // stopped on every exit.
                Tune.AppFlow.VirtualKeyboard.Close();
                _instrumentListener.Stop();
            }
            // The checks run in order, so cancel and listen win over a device the listener picked.
            if (_canceled)
                return null;
            if (JustListenRequested)
                return null;
            // A device picked by a key press becomes both the current instrument and the virtual
            // keyboard's device.
            if (_instrumentListener.SelectedDevice != null)
            {
                Tune.AudioVideo.Instruments.CurrentInstrument = _instrumentListener.SelectedDevice;
                Tune.AppFlow.VirtualKeyboard.SelectedDevice = _instrumentListener.SelectedDevice;
                return _instrumentListener.SelectedDevice.MidiInputDevice;
            }
            if (!allowVirtual)
                return null;
            // When virtual input is allowed and no physical device was picked, the passed-in
            // device is reused, or else a new virtual MIDI device is made.
            if (selected != null)
                return selected;
            return new UnityVirtualMidiInputDevice(Tune);
        }

        public override void Dispose()
        {
            _instrumentListener.Dispose();
            base.Dispose();
        }
    }
}
