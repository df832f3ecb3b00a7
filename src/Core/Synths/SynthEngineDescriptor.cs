using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Synths.Dx7;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// What this app knows of a patch engine: its parameter table, the patch generation it reads
    /// and its limits. An engine without a descriptor here needs a newer app.
    /// </summary>
    public sealed class SynthEngineDescriptor
    {
        public SynthEngineKind Kind { get; private set; }
        public string Name { get; private set; }
        public int SchemaVersion { get; private set; }
        public int MaxNameLength { get; private set; }
        public int MaxVoices { get; private set; }
        public string Credit { get; private set; }
        public IReadOnlyList<SynthEngineParameter> Parameters { get; private set; }
        private HashSet<string> _openGroups = new HashSet<string>();

        public static readonly SynthEngineDescriptor Dx7 = BuildDx7();

        /// <summary>
        /// The engines a new sound can be made on, in the order the editor offers them.
        /// </summary>
        public static readonly IReadOnlyList<SynthEngineDescriptor> PatchEngines = new[] { Dx7 };

        public static SynthEngineDescriptor For(SynthEngineKind? kind) => PatchEngines.FirstOrDefault(e => e.Kind == kind);

        public int IndexOf(string id)
        {
            for (var i = 0; i < Parameters.Count; i++)
                if (Parameters[i].Id == id) return i;
            return -1;
        }

        public bool OpensGroup(string group) => _openGroups.Contains(group);

        public SynthPatchValues Init() => Kind == SynthEngineKind.Dx7
            ? Dx7Voices.Init.ToPatch()
            : new SynthPatchValues { SchemaVersion = SchemaVersion, Name = "Init", Values = Parameters.Select(p => p.Default).ToList() };

        private static SynthEngineDescriptor BuildDx7()
        {
            var parameters = Dx7Parameter.All.Select(p => new SynthEngineParameter(p.Id, p.Label,
                p.Operator == 0 ? "Voice" : "Operator " + p.Operator, 0, p.Max, Dx7Voices.Init.Get(p),
                choices: p.Id == "lfoWave" ? Dx7Parameter.LfoWaves : p.Id.EndsWith("Curve", StringComparison.Ordinal) ? Dx7Parameter.Curves : null)).ToList();
            return new SynthEngineDescriptor
            {
                Kind = SynthEngineKind.Dx7,
                Name = "DX7",
                SchemaVersion = 1,
                MaxNameLength = Dx7Parameter.NameLength,
                MaxVoices = 16,
                Parameters = parameters,
                _openGroups = new HashSet<string> { "Voice" },
            };
        }
    }
}
