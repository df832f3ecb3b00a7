/*
 * Read-only descriptor for PracticeBeginArgs.Log, typed IZLogger; the constructor sets
 * IsInputIgnored, IsOutputIgnored and IsInherited.
 */
using System;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading;

namespace Veldetro.Core.Types.Objects {
    public class PracticeBeginArgsObjectDescriptor_Log_Property: ZPropertyDescriptor {
        public PracticeBeginArgsObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"Log", "log", typeof(IZLogger), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a PracticeBeginArgs; no
            // SetValue is overridden.
            return (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).Log;
        }
    }
}
