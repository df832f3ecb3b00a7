/*
 * Read-only descriptor for the string PlayedNote.KeyId, set up like ItemId except that true is
 * passed as the last base argument.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor_KeyId_Property: ZPropertyDescriptor {
        public PlayedNoteObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"KeyId", "keyId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a PlayedNote.
            return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).KeyId;
        }
    }
}
