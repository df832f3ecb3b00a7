/*
 * Gives read and write access to PlayedNote.Pitch, typed NotePitch. The constructor sets
 * IsSettable together with IsInputIgnored and IsOutputIgnored, so the property can be written
 * through SetValue even while it carries both ignore flags.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Recording;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor_Pitch_Property: ZPropertyDescriptor {
        public PlayedNoteObjectDescriptor_Pitch_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"Pitch", "pitch", typeof(NotePitch), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a PlayedNote.
            return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Pitch;
        }
        /// <summary>
        /// Assigns the result of ZTypeDescriptor.RequireReference&lt;NotePitch&gt; for val and the
        /// name Pitch.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Pitch = ZTypeDescriptor.RequireReference<NotePitch>(val, "Pitch");
        }
    }
}
