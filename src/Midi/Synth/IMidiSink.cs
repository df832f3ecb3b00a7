using System;

namespace Veldetro.Midi.Synth
{
    /// <summary>Anything that sounds MIDI notes.</summary>
    public interface IMidiSink : IDisposable
    {
        void PressNote(int semitone, int channel = 0, int velocity = 127);

        void ReleaseNote(int semitone, int channel = 0);

        /// <summary>Bends by a 14-bit value: 8192 is no bend.</summary>
        void BendNote(int val, int channel = 0);
    }
}
