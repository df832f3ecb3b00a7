/*
 * Sf2Zone describes one key and velocity region of a preset and where its PCM comes from;
 * Sf2Writer validates it, stores its sample data once per sample key, and turns its fields into
 * SF2 generator and sample-header records. Key and velocity ranges default to the full 0..127
 * span, and the envelope times default to -12000.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Synths.Sf2
{
    public sealed class Sf2Zone
    {
        public byte KeyLow { get; set; }
        public byte KeyHigh { get; set; } = 127;
        public byte VelocityLow { get; set; }
        public byte VelocityHigh { get; set; } = 127;
        public int RootKey { get; set; } = 60;
        public int CoarseTune { get; set; }
        public int FineTune { get; set; }
        public int PitchCorrection { get; set; }
        public int LoopMode { get; set; }
        public int Attenuation { get; set; }
        public int Delay { get; set; } = -12000;
        public int Attack { get; set; } = -12000;
        public int Hold { get; set; } = -12000;
        public int Decay { get; set; } = -12000;
        public int Sustain { get; set; }
        public int Release { get; set; } = -12000;
        public uint SampleStart { get; set; }
        public uint SampleEnd { get; set; }
        public uint LoopStart { get; set; }
        public uint LoopEnd { get; set; }
        public uint SampleRate { get; set; } = 44100;
        public ushort SampleType { get; set; } = 1;
        // Campo stereo de SF2 2.04 (§7.10). Left(4) ↔ Right(2) enlazan por
        // índice de shdr.
        public ushort SampleLink { get; set; }
        public ushort SampleIndex { get; set; }
        /// <summary>
        /// Partner zone, used for stereo output only when both zones are written and carry opposite
        /// left/right types; otherwise the zone is written as mono.
        /// </summary>
        public Sf2Zone Linked { get; set; }
        public string SampleName { get; set; } = "Sample";
        public short[] Samples { get; set; }
        public Func<short[]> ReadSamples { get; set; }
        /// <summary>
        /// Optional sharing identity: zones with equal keys reuse one stored copy of the sample.
        /// </summary>
        public object SampleKey { get; set; }
        public Dictionary<ushort, short> Generators { get; set; } = new Dictionary<ushort, short>();
        public List<Sf2Modulator> Modulators { get; set; } = new List<Sf2Modulator>();
    }
}
