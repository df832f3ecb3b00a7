/*
 * Exposes TrackingPreference.ChosenAt, a DateTime, as a settable property with no ignore or
 * inherited flags.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class TrackingPreferenceObjectDescriptor_ChosenAt_Property : ZPropertyDescriptor
    {
        public TrackingPreferenceObjectDescriptor_ChosenAt_Property(IZTypeMap typeMap)
            : base(typeMap, "ChosenAt", "chosenAt",
                typeof(DateTime),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).ChosenAt;
        /// <summary>
        /// Null becomes default(DateTime), which is DateTime.MinValue. Anything other than a boxed
        /// DateTime, such as a date string, fails the unboxing cast with InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).ChosenAt = (DateTime) (val ?? default(DateTime));
    }
}
