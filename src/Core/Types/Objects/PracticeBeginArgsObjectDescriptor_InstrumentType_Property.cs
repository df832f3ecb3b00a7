/*
 * Gives read and write access to PracticeBeginArgs.InstrumentType, an InstrumentType value. The
 * constructor passes null as its default and sets only IsSettable.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Types.Objects {
    public class PracticeBeginArgsObjectDescriptor_InstrumentType_Property: ZPropertyDescriptor {
        public PracticeBeginArgsObjectDescriptor_InstrumentType_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"InstrumentType", "instrumentType", typeof(InstrumentType), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).InstrumentType;
        }
        /// <summary>
        /// A null val becomes InstrumentType.Unknown. Any other val is unboxed by the cast, which
        /// throws InvalidCastException when val is not a boxed value that can be unboxed to
        /// InstrumentType.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).InstrumentType = (InstrumentType)(val ?? InstrumentType.Unknown);
        }
    }
}
