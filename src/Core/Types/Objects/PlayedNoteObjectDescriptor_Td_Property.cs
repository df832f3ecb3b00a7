/*
 * Read-only descriptor for the decimal PlayedNote.Td, the only PlayedNote descriptor here that
 * passes a non-null default, decimal.Zero.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor_Td_Property: ZPropertyDescriptor {
        public PlayedNoteObjectDescriptor_Td_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"Td", "td", typeof(decimal), decimal.Zero, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            // Returns the decimal boxed as object; throws NullReferenceException when o is null or
            // is not a PlayedNote.
            return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Td;
        }
    }
}
