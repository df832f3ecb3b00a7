/*
 * An output device shown by name that can be started or stopped.
 */
namespace Audio.Wave
{
    public interface ISpeakerDevice
    {
        string Name { get; }

        void Start();

        void Stop();
    }
}
