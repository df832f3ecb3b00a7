/*
 * Read-only descriptor for PlayedNote.ExtraMark, typed GradedMark, with IsInputIgnored and
 * IsOutputIgnored set; the string ExtraMarkId has its own settable descriptor.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor_ExtraMark_Property: ZPropertyDescriptor {
        public PlayedNoteObjectDescriptor_ExtraMark_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"ExtraMark", "extraMark", typeof(GradedMark), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a PlayedNote; no SetValue is
            // overridden.
            return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).ExtraMark;
        }
    }
}
