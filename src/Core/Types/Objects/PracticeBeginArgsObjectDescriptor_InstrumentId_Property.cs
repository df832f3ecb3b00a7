/*
 * Gives read and write access to the string PracticeBeginArgs.InstrumentId, passing true as the
 * last base argument and setting only IsSettable.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading;

namespace Veldetro.Core.Types.Objects {
    public class PracticeBeginArgsObjectDescriptor_InstrumentId_Property: ZPropertyDescriptor {
        public PracticeBeginArgsObjectDescriptor_InstrumentId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"InstrumentId", "instrumentId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).InstrumentId;
        }
        /// <summary>
        /// The as cast stores null for a null val and for any non-string val, such as a boxed Guid,
        /// instead of throwing as a RequireReference call might.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).InstrumentId = val as string;
        }
    }
}
