using Lib.Behaviours;

namespace Audio.Midi.VirtualKeyboard
{
    /// <summary>
    /// The app's on-screen keyboard: hosts the keyboard view (VirtualKeyboard.uxml) in its UI
    /// document.
    /// </summary>
    public class VirtualKeyboardUI : TuneUiBehaviour
    {
        public VirtualKeyboardController Keyboard { get; private set; }

        protected override void InflateUI()
        {
            Keyboard = new VirtualKeyboardController(Context, Root);
            _controllers.Add(Keyboard);
        }
    }
}
