/*
 * Exposes TrackingPreference.PolicyVersion, an int, as a settable property.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class TrackingPreferenceObjectDescriptor_PolicyVersion_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The fourth base argument is default(int), that is 0, the same value SetValue writes for
        /// null.
        /// </summary>
        public TrackingPreferenceObjectDescriptor_PolicyVersion_Property(IZTypeMap typeMap)
            : base(typeMap, "PolicyVersion", "policyVersion",
                typeof(int),
                default(int),
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).PolicyVersion;
        /// <summary>
        /// Unboxing needs an exact boxed int. Null gives 0 and a boxed 3 gives 3, but a boxed long
        /// 3L throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).PolicyVersion = (int) (val ?? default(int));
    }
}
