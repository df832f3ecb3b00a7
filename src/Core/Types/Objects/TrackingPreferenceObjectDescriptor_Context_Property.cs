/*
 * Exposes TrackingPreference.Context, an IZContext, as a settable, inherited property that is
 * ignored for input and output, matching the TrackingEvidence Context descriptor.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    // Context
    public class TrackingPreferenceObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public TrackingPreferenceObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context",
                typeof(IZContext),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).Context;
        /// <summary>
        /// The raw value goes through ZTypeDescriptor.RequireReference&lt;IZContext&gt; with the
        /// name "Context" before it is stored. The target cast throws NullReferenceException for a
        /// null or non-TrackingPreference object.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
    }
}
