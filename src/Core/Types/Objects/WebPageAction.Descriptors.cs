/*
 * Describes four WebPageAction members for the type map and registers WebPageActionType as an
 * object type. Each property descriptor gives the base constructor its name, its camel-case name
 * and its CLR type. Each one reads its member by casting the target to WebPageAction, and throws a
 * NullReferenceException naming the runtime type when the cast does not match. All four property
 * descriptors are flagged as ignored on input and on output, and as inherited.
 */
using System;
using static IZ.Core.Api.Types.ZTypeDescriptor;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;


namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes the action's event property dictionary. The ignore flags keep it out of input and
    /// output, while IsInherited still marks it as coming from a base type.
    /// </summary>
    public class WebPageActionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public WebPageActionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default, new HashSet<string>(), null, false) { IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).EventProperties;
    }
    public class WebPageActionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public WebPageActionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default, new HashSet<string>(), null, false) { IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).EventTags;
    }
    /// <summary>
    /// Exposes the action's IZLogger. It has no SetValue override, so the logger can only be read
    /// through this descriptor.
    /// </summary>
    public class WebPageActionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WebPageActionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), default, new HashSet<string>(), null, false) { IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Log;
    }
    /// <summary>
    /// The only descriptor in this file that is marked settable and overrides SetValue. The
    /// incoming value goes through RequireReference&lt;IZContext&gt; under the name Context before
    /// it is assigned.
    /// </summary>
    public class WebPageActionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageActionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), default, new HashSet<string>(), null, false) { IsInputIgnored = true; IsOutputIgnored = true; IsSettable = true; IsInherited = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Context;

        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Context = RequireReference<IZContext>(val, "Context");
    }
    public class WebPageActionTypeObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Loads no property descriptors and passes one name for both name arguments, unlike the
        /// catalogue entry descriptor, which gives two names.
        /// </summary>
        public WebPageActionTypeObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageActionType", "WebPageActionType", typeof(global::Veldetro.Core.WebPages.WebPageActionType), false, true)
        {
        }
    }
}
