using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Api;
using Veldetro.Core.Auth;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for <see cref="TuneEditorAccess.Log"/>.
    /// </summary>    
    public class TuneEditorAccessObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneEditorAccessObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneEditorAccess ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).Log;
  
    }

    /// <summary>
    /// Descriptor for <see cref="TuneEditorAccess.Context"/>.
    /// </summary>    
    public class TuneEditorAccessObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneEditorAccessObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; IsSettable = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneEditorAccess ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).Context;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneEditorAccess ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).Context = RequireReference<IZContext>(val, "Context");
    }

}
