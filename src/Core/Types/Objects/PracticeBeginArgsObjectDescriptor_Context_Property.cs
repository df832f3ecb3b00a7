/*
 * Gives read and write access to PracticeBeginArgs.Context, typed IZContext; the constructor sets
 * IsInputIgnored, IsOutputIgnored, IsSettable and IsInherited.
 */
using System;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using Veldetro.Core.Grading;

namespace Veldetro.Core.Types.Objects {
    public class PracticeBeginArgsObjectDescriptor_Context_Property: ZPropertyDescriptor {
        public PracticeBeginArgsObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"Context", "context", typeof(IZContext), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException naming the runtime type when o is not a
            // PracticeBeginArgs; a null o also throws NullReferenceException, from o.GetType().
            return (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).Context;
        }
        /// <summary>
        /// Assigns whatever ZTypeDescriptor.RequireReference&lt;IZContext&gt; returns for val and
        /// the name Context.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
