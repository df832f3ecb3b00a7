/*
 * Exposes five members of WebPages.WebPageDocumentDiagram to the IZ type map: Uuid,
 * EventProperties, EventTags, Log and Context. Each is a ZPropertyDescriptor subclass built from
 * the type map, and each reads its member by casting a boxed object in GetValue. Every descriptor
 * here marks its member ignored for input and output and inherited. Only Context also turns on
 * IsSettable and overrides SetValue, so the other four have no write path of their own in these
 * classes.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Registers Uuid as a string with no default value, an empty set and no IApiAuthorize. There
    /// is no SetValue override and IsSettable keeps its base value, so any write goes to the base
    /// ZPropertyDescriptor.
    /// </summary>
    public class WebPageDocumentDiagramObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public WebPageDocumentDiagramObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            // The as-cast turns a wrong type into null, so the ?? throw fires with the runtime
            // type in the message. A null o also ends in a NullReferenceException, because
            // o.GetType() throws while that message is being built.
            var obj = o as WebPages.WebPageDocumentDiagram ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentDiagram");
            return obj.Uuid;
        }
    }
    /// <summary>
    /// EventProperties and EventTags share the same shape: a Dictionary&lt;string, object&gt;
    /// member that GetValue hands back as the diagram property returns it.
    /// </summary>
    public class WebPageDocumentDiagramObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public WebPageDocumentDiagramObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentDiagram ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentDiagram");
            return obj.EventProperties;
        }
    }
    public class WebPageDocumentDiagramObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public WebPageDocumentDiagramObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentDiagram ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentDiagram");
            return obj.EventTags;
        }
    }
    /// <summary>
    /// Log is typed as IZLogger and, like Uuid, can only be read through this descriptor.
    /// </summary>
    public class WebPageDocumentDiagramObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WebPageDocumentDiagramObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentDiagram ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentDiagram");
            return obj.Log;
        }
    }
    public class WebPageDocumentDiagramObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageDocumentDiagramObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // Context is the one member in this file that sets IsSettable next to the ignore and
            // inherited flags, which pairs it with the SetValue override below.
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentDiagram ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentDiagram");
            return obj.Context;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentDiagram ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentDiagram");
            // The incoming value goes through ZTypeDescriptor.RequireReference<IZContext>, along
            // with the property name, and what that returns replaces the diagram's context.
            obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
