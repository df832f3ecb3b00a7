/*
 * Exposes TrackingPreference.ExpiresAt, a DateTime, as a settable property that follows the same
 * conversion rules as ChosenAt.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class TrackingPreferenceObjectDescriptor_ExpiresAt_Property : ZPropertyDescriptor
    {
        public TrackingPreferenceObjectDescriptor_ExpiresAt_Property(IZTypeMap typeMap)
            : base(typeMap, "ExpiresAt", "expiresAt",
                typeof(DateTime),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).ExpiresAt;
        /// <summary>
        /// Null is stored as DateTime.MinValue via default(DateTime). A boxed DateTimeOffset or a
        /// string cannot be unboxed to DateTime, so it throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).ExpiresAt = (DateTime) (val ?? default(DateTime));
    }
}
