namespace Audio.Wave
{
    /// <summary>
    /// A stream fed from outside (a microphone, a jam member's audio) and played through the mixer.
    /// </summary>
    public interface IAudioOutputPipe : IWaveStream
    {
        void PipeData(float[] data, int numChannels, int sampleRate);
    }
}
