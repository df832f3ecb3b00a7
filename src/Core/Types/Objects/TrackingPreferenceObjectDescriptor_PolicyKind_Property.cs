/*
 * Exposes TrackingPreference.PolicyKind, of type TrackingPolicyKind, as a settable property.
 * TrackingPolicyKind has its own object descriptor.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class TrackingPreferenceObjectDescriptor_PolicyKind_Property : ZPropertyDescriptor
    {
        public TrackingPreferenceObjectDescriptor_PolicyKind_Property(IZTypeMap typeMap)
            : base(typeMap, "PolicyKind", "policyKind",
                typeof(TrackingPolicyKind),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).PolicyKind;
        /// <summary>
        /// Null is replaced by TrackingPolicyKind.Unavailable before the cast, so an absent value
        /// stores Unavailable instead of throwing. A boxed value of an unrelated type still fails
        /// the cast.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).PolicyKind = (TrackingPolicyKind) (val ?? TrackingPolicyKind.Unavailable);
    }
}
