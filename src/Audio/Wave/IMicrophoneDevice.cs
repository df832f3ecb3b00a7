/*
 * Describes a capture device that also serves as an instrument input, started and stopped on
 * demand; its DeviceKey hides an inherited one.
 */
using Audio.Instruments;
using Veldetro.Core.Users.Instruments;

namespace Audio.Wave
{
    public interface IMicrophoneDevice : IRegisterInstrument, IInstrumentInput
    {
        new string DeviceKey { get; }

        string Name { get; }

        int SampleRate { get; }

        void Start();

        void Stop();
    }
}
