/*
 * Gives read and write access to the string PracticeBeginArgs.PracticePlanId, passing true as the
 * last base argument and setting only IsSettable, like InstrumentId.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading;

namespace Veldetro.Core.Types.Objects {
    public class PracticeBeginArgsObjectDescriptor_PracticePlanId_Property: ZPropertyDescriptor {
        public PracticeBeginArgsObjectDescriptor_PracticePlanId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"PracticePlanId", "practicePlanId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).PracticePlanId;
        }
        /// <summary>
        /// The as cast stores null for a null val and for any non-string val, so a wrong-typed
        /// input clears the field instead of raising an error.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).PracticePlanId = val as string;
        }
    }
}
