using System;
using System.Collections.Generic;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// One value of an engine patch, in the engine's own order.
    /// </summary>
    public sealed class SynthEngineParameter
    {
        public string Id { get; }
        public string Label { get; }
        public string Group { get; }
        public int Min { get; }
        public int Max { get; }
        public int Default { get; }
        public string Unit { get; }
        /// <summary>
        /// Set for a parameter that stores the index of one of these options.
        /// </summary>
        public IReadOnlyList<string> Choices { get; }

        public SynthEngineParameter(string id, string label, string group, int min, int max, int @default = 0,
            string unit = null, IReadOnlyList<string> choices = null)
        {
            Id = id;
            Label = label;
            Group = group;
            Min = min;
            Max = max;
            Default = @default;
            Unit = unit;
            Choices = choices;
        }

        public int Clamp(int value) => Math.Max(Min, Math.Min(Max, value));
    }
}
