/*
 * Read-only descriptor for PlayedNote.EventTags, declared with the same Dictionary<string,object>
 * type as EventProperties. Only GetValue is overridden, and the constructor sets IsInputIgnored,
 * IsOutputIgnored and IsInherited but not IsSettable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor_EventTags_Property: ZPropertyDescriptor {
        public PlayedNoteObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"EventTags", "eventTags", typeof(Dictionary<string,object>), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a PlayedNote.
            return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).EventTags;
        }
    }
}
