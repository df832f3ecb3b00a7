using System;
using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace Veldetro.Midi.Synth.Sfizz
{
    public partial class SfizzSynthEngine
    {
        public SfizzSynthEngine(IZContext context) : base(context)
        {
        }

        /// <summary>The sfizz engine has no native library here, so SFZ instruments cannot be played.</summary>
        public Task<IMidiSynthDevice> CreateSynth(string filePath, int bufferSize, float gain) =>
            Task.FromException<IMidiSynthDevice>(new NotSupportedException($"SFZ instruments are not available here ({System.IO.Path.GetFileName(filePath)})"));
    }
}
