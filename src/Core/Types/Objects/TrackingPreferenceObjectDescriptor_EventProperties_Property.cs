/*
 * Exposes TrackingPreference.EventProperties, a Dictionary<string, object>, as an inherited,
 * read-only property ignored for input and output.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    // EventProperties
    public class TrackingPreferenceObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public TrackingPreferenceObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties",
                typeof(Dictionary<string, object>),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// With no SetValue override, this descriptor only reads the member. A null or wrongly
        /// typed object throws NullReferenceException from the cast or from the GetType call in the
        /// message.
        /// </summary>
        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).EventProperties;
    }
}
