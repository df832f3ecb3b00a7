using Audio.Instruments;
using Veldetro.Core.Recording;

namespace Audio.Wave
{
    public interface IMicrophoneDevice : IRegisterInstrument, IInstrumentInput
    {
        string Name { get; }

        int SampleRate { get; }

        void Start();

        void Stop();
    }
}
