/*
 * Exposes TrackingPreference.Log, an IZLogger, as an inherited, read-only property ignored for
 * input and output.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    // Log
    public class TrackingPreferenceObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public TrackingPreferenceObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log",
                typeof(IZLogger),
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
        /// There is no SetValue override and no IsSettable flag, so this descriptor offers reading
        /// only, unlike the Context descriptor beside it.
        /// </summary>
        public override object GetValue(object o) => (o as TrackingPreference ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingPreference")).Log;
    }
}
