/*
 * Describes every editable byte of a 155-byte voice as a parameter with its byte index,
 * identifier, label, operator and range, and looks them up by identifier. Build lays out six
 * 21-byte operator blocks, with operator 6 at byte 0 down to operator 1 at byte 105. It then adds
 * the eight pitch envelope bytes from 126 and the voice-wide bytes 134 to 144, so All runs in byte
 * order and stops before the ten name bytes. Find indexes All on its first call.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Synths.Dx7
{
    /// <summary>
    /// One editable byte of an ordinary 155-byte DX7 voice: where it sits, what it is called and what
    /// range it has.
    /// </summary>
    public sealed class Dx7Parameter
    {
        /// <summary>
        /// The byte's position in the voice, from 0 to 144; the name bytes from NameOffset on have
        /// no parameter.
        /// </summary>
        public int Index { get; }

        /// <summary>A stable identifier: the operator bytes as <c>op6.egRate1</c> and so on down to <c>op1</c>.</summary>
        public string Id { get; }

        public string Label { get; }

        /// <summary>Which operator the parameter belongs to, 1 through 6, or 0 for the voice-wide parameters.</summary>
        public int Operator { get; }

        /// <summary>
        /// The highest stored value; Set in the editor clamps edits to the range 0 to Max.
        /// </summary>
        public int Max { get; }

        /// <summary>Added to the stored number when it is shown: 1 for the algorithm, which the screens number from 1.</summary>
        public int DisplayOffset { get; }

        /// <summary>
        /// These constants depend on one another: GlobalOffset is OperatorCount times
        /// OperatorStride, and NameOffset plus NameLength is VoiceLength, so changing one means
        /// changing its partners.
        /// </summary>
        public const int OperatorCount = 6;
        public const int OperatorStride = 21;
        public const int GlobalOffset = 126;
        public const int NameOffset = 145;
        public const int NameLength = 10;
        public const int VoiceLength = 155;
        public const int Algorithm = 134;
        public const int Feedback = 135;
        public const int OscKeySync = 136;
        public const int LfoSpeed = 137, LfoDelay = 138, LfoPitchDepth = 139,
                         LfoAmpDepth = 140, LfoSync = 141, LfoWave = 142,
                         PitchModSens = 143, Transpose = 144;

        private Dx7Parameter(int index, string id, string label, int op, int max, int displayOffset = 0)
        {
            Index = index;
            Id = id;
            Label = label;
            Operator = op;
            Max = max;
            DisplayOffset = displayOffset;
        }

        /// <summary>Where an operator's bytes begin: operator 6 first with operator 1 last.</summary>
        public static int OperatorOffset(int op) => (OperatorCount - op) * OperatorStride;

        /// <summary>The same 21 fields in the same stored order for operator 6 down to operator 1.</summary>
        private static readonly (string Key, string Tag, int Max)[] OperatorFields =
        {
            ("egRate1", "EG rate 1", 99), ("egRate2", "EG rate 2", 99),
            ("egRate3", "EG rate 3", 99), ("egRate4", "EG rate 4", 99),
            ("egLevel1", "EG level 1", 99), ("egLevel2", "EG level 2", 99),
            ("egLevel3", "EG level 3", 99), ("egLevel4", "EG level 4", 99),
            ("breakPoint", "Break point", 99),
            ("leftDepth", "Left depth", 99), ("rightDepth", "Right depth", 99),
            ("leftCurve", "Left curve", 3), ("rightCurve", "Right curve", 3),
            ("rateScaling", "Rate scaling", 7), ("ampModSens", "Amp mod sensitivity", 3),
            ("velocitySens", "Velocity sensitivity", 7), ("outputLevel", "Output level", 99),
            ("oscMode", "Fixed frequency", 1), ("coarse", "Coarse", 31),
            ("fine", "Fine", 99), ("detune", "Detune", 14),
        };

        /// <summary>
        /// Built once, in byte order, which is the order TakeChanges walks when it reports pending
        /// edits.
        /// </summary>
        public static readonly IReadOnlyList<Dx7Parameter> All = Build();

        private static Dx7Parameter[] Build()
        {
            var list = new List<Dx7Parameter>();
            // Counting down from 6 makes the offsets rise from 0, because operator 6's block comes
            // first.
            for (int op = OperatorCount; op >= 1; op--)
            {
                // For example, operator 4 starts at (6 − 4) × 21 = 42, so op4.detune, the 21st
                // field, sits at byte 62.
                int offset = OperatorOffset(op);
                for (int i = 0; i < OperatorFields.Length; i++)
                {
                    var (key, tag, max) = OperatorFields[i];
                    // Detune is stored from 0 to 14 and given a −7 offset so that the stored 7 is
                    // its centre; every other operator field has an offset of 0.
                    list.Add(new Dx7Parameter(offset + i, $"op{op}.{key}", $"OP{op} {tag}", op, max,
                                              key == "detune" ? -7 : 0));
                }
            }

            var global = new[] { "pitchEgRate1", "pitchEgRate2", "pitchEgRate3", "pitchEgRate4",
                                 "pitchEgLevel1", "pitchEgLevel2", "pitchEgLevel3", "pitchEgLevel4" };
            for (int i = 0; i < global.Length; i++)
            {
                // Bytes 126 to 129 are the rates and 130 to 133 the levels, each numbered 1 to 4
                // by i % 4 + 1.
                list.Add(new Dx7Parameter(GlobalOffset + i, global[i],
                    (i < 4 ? "Pitch EG rate " : "Pitch EG level ") + (i % 4 + 1), 0, 99));
            }

            list.Add(new Dx7Parameter(Algorithm, "algorithm", "Algorithm", 0, 31, 1));
            list.Add(new Dx7Parameter(Feedback, "feedback", "Feedback", 0, 7));
            list.Add(new Dx7Parameter(OscKeySync, "oscKeySync", "Oscillator key sync", 0, 1));
            list.Add(new Dx7Parameter(LfoSpeed, "lfoSpeed", "LFO speed", 0, 99));
            list.Add(new Dx7Parameter(LfoDelay, "lfoDelay", "LFO delay", 0, 99));
            list.Add(new Dx7Parameter(LfoPitchDepth, "lfoPitchDepth", "LFO pitch depth", 0, 99));
            list.Add(new Dx7Parameter(LfoAmpDepth, "lfoAmpDepth", "LFO amp depth", 0, 99));
            list.Add(new Dx7Parameter(LfoSync, "lfoSync", "LFO key sync", 0, 1));
            list.Add(new Dx7Parameter(LfoWave, "lfoWave", "LFO wave", 0, 5));
            list.Add(new Dx7Parameter(PitchModSens, "pitchModSens", "Pitch mod sensitivity", 0, 7));
            // Transpose is stored from 0 to 48 with a −24 offset, which puts the stored middle
            // value 24 at 0.
            list.Add(new Dx7Parameter(Transpose, "transpose", "Transpose", 0, 48, -24));
            return list.ToArray();
        }

        /// <summary>
        /// Both arrays are indexed by the stored value: six waves cover LfoWave's range of 0 to 5,
        /// and four curves cover the curve fields' range of 0 to 3.
        /// </summary>
        public static readonly string[] LfoWaves =
            { "Triangle", "Saw down", "Saw up", "Square", "Sine", "Sample & hold" };
        public static readonly string[] Curves = { "−Lin", "−Exp", "+Exp", "+Lin" };

        private static Dictionary<string, Dx7Parameter> _byId;

        public static Dx7Parameter Find(string id)
        {
            // The map is built on the first call rather than when the type initializes. Because
            // the ids are unique, it holds one entry per parameter, and an id that is not in it
            // gives null.
            if (_byId is null)
            {
                var map = new Dictionary<string, Dx7Parameter>();
                foreach (var p in All) map[p.Id] = p;
                _byId = map;
            }
            return _byId.TryGetValue(id, out var param) ? param : null;
        }
    }
}
