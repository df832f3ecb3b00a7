/*
 * Exposes two members of OctaveSpan, its logger and its context, to the IZ type system as property
 * descriptors. Each descriptor casts the untyped object to OctaveSpan and throws
 * NullReferenceException naming the runtime type when the cast fails. Both are flagged inherited
 * and ignored for input and output. Only Context is settable, and its setter passes the value
 * through ZTypeDescriptor.RequireReference together with the property name.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    
    #region Properties

    /// <summary>
    /// Read-only descriptor: it has no SetValue override and leaves IsSettable at the base value.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public OctaveSpanObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Log"
            , "log"
            , typeof(IZ.Core.Observability.Logging.IZLogger)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // A null o also ends in NullReferenceException, because o.GetType() throws while the
            // message is being built.
            var target = (o as Veldetro.Core.Songs.Scores.Spans.OctaveSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            return target.Log;
        }
    }

    public class OctaveSpanObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public OctaveSpanObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Context"
            , "context"
            , typeof(IZ.Core.Contexts.IZContext)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            // Context is settable even though it is ignored for input, so SetValue below is
            // reachable through the descriptor.
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Songs.Scores.Spans.OctaveSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            return target.Context;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Songs.Scores.Spans.OctaveSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            target.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val,"Context");
        }
    }

    #endregion
}
