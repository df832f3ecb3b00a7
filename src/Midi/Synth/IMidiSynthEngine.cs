using System.Threading.Tasks;

namespace Veldetro.Midi.Synth
{
    /// <summary>Makes synth devices from instrument files of one format.</summary>
    public interface IMidiSynthEngine
    {
        Task<IMidiSynthDevice> CreateSynth(string filePath, int bufferSize, float gain);
    }
}
