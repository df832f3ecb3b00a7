/*
 * Describes two members of AdminRevisionSlice for the type map: Log, which can only be read, and
 * Context, which can be read and written. Both are ignored on input and output and marked
 * inherited, so they stay out of the mapped shape. Their accessors still reach the values by
 * casting the given object to AdminRevisionSlice.
 */
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System.Collections.Generic;
using System;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class AdminRevisionSliceObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public AdminRevisionSliceObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // The as cast gives null for any other type, which throws NullReferenceException
            // naming the runtime type. A null o also ends in NullReferenceException, raised by
            // o.GetType() while the message is built.
            AdminRevisionSlice obj = (o as AdminRevisionSlice) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
            return obj.Log;
        }
    }

    public class AdminRevisionSliceObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public AdminRevisionSliceObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminRevisionSlice obj = (o as AdminRevisionSlice) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
            return obj.Context;
        }

        public override void SetValue(object o, object val)
        {
            AdminRevisionSlice obj = (o as AdminRevisionSlice) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
            // The value goes through RequireReference under the name Context before it replaces
            // the slice's context. This is the only SetValue in the file, matching IsSettable
            // being set only on this descriptor.
            obj.Context = RequireReference<IZContext>(val, "Context");
        }
    }
}
