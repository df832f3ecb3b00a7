/*
 * Gives read and write access to the string PlayedNote.ExtraMarkId, passing true as the last base
 * argument and setting only IsSettable.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor_ExtraMarkId_Property: ZPropertyDescriptor {
        public PlayedNoteObjectDescriptor_ExtraMarkId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"ExtraMarkId", "extraMarkId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).ExtraMarkId;
        }
        /// <summary>
        /// The as cast stores null for a null val and for any non-string val, such as a boxed int,
        /// instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).ExtraMarkId = val as string;
        }
    }
}
