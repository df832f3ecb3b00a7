/*
 * Read-only descriptor for PracticeBeginArgs.EventProperties, a Dictionary<string,object>. Only
 * GetValue is overridden, and the constructor sets IsInputIgnored, IsOutputIgnored and IsInherited
 * but not IsSettable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading;

namespace Veldetro.Core.Types.Objects {
    public class PracticeBeginArgsObjectDescriptor_EventProperties_Property: ZPropertyDescriptor {
        public PracticeBeginArgsObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"EventProperties", "eventProperties", typeof(Dictionary<string,object>), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a PracticeBeginArgs.
            return (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).EventProperties;
        }
    }
}
