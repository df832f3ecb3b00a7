using Veldetro.Core.Recording;

namespace Audio.Wave
{
    public interface IMicrophoneDevice : IRegisterInstrument
    {
        string Name { get; }

        string DeviceKey { get; }

        int SampleRate { get; }

        void Start();

        void Stop();
    }
}
