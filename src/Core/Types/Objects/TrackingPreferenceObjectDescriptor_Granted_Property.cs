/*
 * Exposes TrackingPreference.Granted, a List<TrackingPurpose>, as a settable property.
 * TrackingPurpose is registered by its own object descriptor.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Types;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class TrackingPreferenceObjectDescriptor_Granted_Property : ZPropertyDescriptor
    {
        public TrackingPreferenceObjectDescriptor_Granted_Property(IZTypeMap typeMap)
            : base(typeMap, "Granted", "granted",
                typeof(List<TrackingPurpose>),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).Granted;
        /// <summary>
        /// The DateTime and int setters fall back to a default value on null. This setter instead
        /// passes the value and the name "Granted" to
        /// ZTypeDescriptor.RequireReference&lt;List&lt;TrackingPurpose&gt;&gt; and stores its
        /// result.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).Granted = ZTypeDescriptor.RequireReference<List<TrackingPurpose>>(val, "Granted");
    }
}
