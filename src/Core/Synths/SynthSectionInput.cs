using IZ.Core.Data;

namespace Veldetro.Core.Synths
{
    /// <summary>One section of a saved synthesizer: a file and the keys and velocities it plays.</summary>
    public class SynthSectionInput : TransientObject
    {
        public string FileId { get; set; }
        public byte? KeyLow { get; set; }
        public byte? KeyHigh { get; set; }
        public short Transpose { get; set; }
        public byte? VelocityLow { get; set; }
        public byte? VelocityHigh { get; set; }
        public float? Gain { get; set; }
    }
}
