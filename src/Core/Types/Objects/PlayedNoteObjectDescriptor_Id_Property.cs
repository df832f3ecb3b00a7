/*
 * Gives read and write access to the string PlayedNote.Id, with IsSettable and IsInherited set and
 * false as the last base argument.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor_Id_Property: ZPropertyDescriptor {
        public PlayedNoteObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"Id", "id", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Id;
        }
        /// <summary>
        /// Unlike the ExtraMarkId and GradedNoteId setters, which use an as cast, this one passes
        /// val and the name Id to ZTypeDescriptor.RequireReference&lt;string&gt; before assigning.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }
}
