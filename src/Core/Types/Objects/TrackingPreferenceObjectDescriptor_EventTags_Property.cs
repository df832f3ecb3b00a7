/*
 * Exposes TrackingPreference.EventTags, a Dictionary<string, object>, as an inherited, read-only
 * property ignored for input and output, built the same way as the EventProperties descriptor.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    // EventTags
    public class TrackingPreferenceObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public TrackingPreferenceObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags",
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
        /// Read-only here: no SetValue override, and IsSettable is not set in the constructor.
        /// </summary>
        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).EventTags;
    }
}
