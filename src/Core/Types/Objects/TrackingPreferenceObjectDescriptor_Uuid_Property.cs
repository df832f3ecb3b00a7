/*
 * Exposes TrackingPreference.Uuid, a string, as an inherited, read-only property ignored for input
 * and output, matching the TrackingEvidence Uuid descriptor.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    // Uuid
    public class TrackingPreferenceObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public TrackingPreferenceObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid",
                typeof(string),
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
        /// The member is read on each call. A null or wrongly typed object throws
        /// NullReferenceException.
        /// </summary>
        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).Uuid;
    }
}
