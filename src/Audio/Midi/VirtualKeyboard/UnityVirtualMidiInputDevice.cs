/*
 * Virtual keyboard input that sounds notes on a synthesizer and records a first-note analytics
 * event before passing each MIDI event to the base device.
 */
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Lib;
using Audio.Synths;
using Veldetro.Core.Analytics;
using Veldetro.Core.Recording;
using Veldetro.Midi;
using Veldetro.Midi.Recording;
using UnityEngine;

namespace Audio.Midi.VirtualKeyboard
{
    public class UnityVirtualMidiInputDevice : VirtualMidiInputDevice
    {
        private readonly Synthesizer _synth;
        /// <summary>
        /// Every note from this device is played and released on channel 1.
        /// </summary>
        private const int VirtualDeviceChannel = 1;

        protected override async ZTask DispatchMidiEvent(IMidiEvent midiEvent)
        {
            // Wait one frame before dispatch
            await ZTask.Yield();

            if (midiEvent.IsNoteOn)
            {
                // A note-on with velocity 0 still goes to the synth, but only a positive velocity
                // counts for the analytics event.
                _synth?.PressNote(midiEvent.NoteNumber, VirtualDeviceChannel, midiEvent.Velocity);
                if (midiEvent.Velocity > 0)
                    TuneAnalytics.EmitFirstNote("virtual");
            }
            else if (midiEvent.IsNoteOff)
            {
                _synth?.ReleaseNote(midiEvent.NoteNumber, VirtualDeviceChannel);
            }

            await base.DispatchMidiEvent(midiEvent);
        }

        public UnityVirtualMidiInputDevice(TuneUnity tu, Synthesizer synth = null)
            : base(tu.AppFlow.VirtualKeyboard)
        {
            // Falls back to the prompt's synth; if both are null, events are still dispatched but
            // make no sound.
            _synth = synth ?? tu.AudioVideo.Prompt?.Synth;
        }
    }
}
