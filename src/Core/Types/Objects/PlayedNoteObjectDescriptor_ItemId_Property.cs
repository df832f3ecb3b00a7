/*
 * Read-only descriptor for the string PlayedNote.ItemId; the constructor sets IsInputIgnored,
 * IsOutputIgnored and IsInherited, and only GetValue is overridden.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor_ItemId_Property: ZPropertyDescriptor {
        public PlayedNoteObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"ItemId", "itemId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a PlayedNote.
            return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).ItemId;
        }
    }
}
