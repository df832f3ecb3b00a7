/*
 * Gives read and write access to the bool PracticeBeginArgs.Review, passing false as its default
 * to the base and setting only IsSettable.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading;

namespace Veldetro.Core.Types.Objects {
    public class PracticeBeginArgsObjectDescriptor_Review_Property: ZPropertyDescriptor {
        public PracticeBeginArgsObjectDescriptor_Review_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"Review", "review", typeof(bool), false, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).Review;
        }
        /// <summary>
        /// A null val becomes false and a boxed true gives true. A boxed value of any other type
        /// makes the unboxing cast throw InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as PracticeBeginArgs ?? throw new NullReferenceException($"{o.GetType()} is not a PracticeBeginArgs")).Review = (bool)(val ?? false);
        }
    }
}
