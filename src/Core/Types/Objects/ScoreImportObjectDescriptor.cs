/*
 * Supplies ZPropertyDescriptor subclasses for two members of ScoreImport: Log, which is only read,
 * and Context, which is also written. Each class gives its base a name, a camel-case name, a type
 * and flags, then casts the target to ScoreImport on every access.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    public class ScoreImportObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public ScoreImportObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(global::IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        /// <summary>
        /// A target that is not a ScoreImport, or is null, ends in NullReferenceException: the
        /// as-cast yields null and o.GetType() is evaluated to build the message.
        /// </summary>
        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Log;
        }
    }

    public class ScoreImportObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public ScoreImportObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(global::IZ.Core.Contexts.IZContext), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Context;
        }

        /// <summary>
        /// Only Context sets IsSettable, and the incoming value goes through RequireReference typed
        /// to IZContext, with 'Context' as the name, before it is assigned.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Context = RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
