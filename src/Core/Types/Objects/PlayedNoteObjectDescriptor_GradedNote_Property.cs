/*
 * Read-only descriptor for PlayedNote.GradedNote, typed GradedNote, with IsInputIgnored and
 * IsOutputIgnored set; the string GradedNoteId has its own settable descriptor.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor_GradedNote_Property: ZPropertyDescriptor {
        public PlayedNoteObjectDescriptor_GradedNote_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"GradedNote", "gradedNote", typeof(GradedNote), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a PlayedNote; no SetValue is
            // overridden.
            return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).GradedNote;
        }
    }
}
