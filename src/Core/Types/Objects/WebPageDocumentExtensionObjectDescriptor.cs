/*
 * Describes WebPages.WebPageDocumentExtension for the IZ type map. The ZObjectDescriptor subclass
 * names the output type WebPageDocumentExtension and the input type WebPageDocumentExtensionInput,
 * binds the CLR type, and loads seven property descriptors built from the same type map. Key and
 * Payload are plain settable strings, written through ZTypeDescriptor.RequireReference. Uuid,
 * EventProperties, EventTags and Log are ignored for input and output, marked inherited, and
 * readable only. Context is ignored and inherited but still settable. Every accessor casts the
 * boxed object to WebPageDocumentExtension and throws a NullReferenceException when the cast
 * fails.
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
    /// The two false arguments and the zero byte go straight to the base constructor; nothing in
    /// this class reads them again.
    /// </summary>
    public class WebPageDocumentExtensionObjectDescriptor : ZObjectDescriptor
    {
        public WebPageDocumentExtensionObjectDescriptor(IZTypeMap typeMap)
                   : base(typeMap, "WebPageDocumentExtension", "WebPageDocumentExtensionInput", typeof(Veldetro.Core.WebPages.WebPageDocumentExtension), false, false, (byte)0x00)
        {
            // The extension's own members, Key and Payload, load before the five shared members.
            // The lesson and lesson step descriptors use the same order.
            LoadProperty(new WebPageDocumentExtensionObjectDescriptor_Key_Property(typeMap));
            LoadProperty(new WebPageDocumentExtensionObjectDescriptor_Payload_Property(typeMap));
            LoadProperty(new WebPageDocumentExtensionObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageDocumentExtensionObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageDocumentExtensionObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageDocumentExtensionObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageDocumentExtensionObjectDescriptor_Context_Property(typeMap));
        }
    }
    public class WebPageDocumentExtensionObjectDescriptor_Key_Property : ZPropertyDescriptor
    {
        public WebPageDocumentExtensionObjectDescriptor_Key_Property(IZTypeMap typeMap)
            : base(typeMap, "Key", "key", typeof(string), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            // Key leaves the ignore and inherited flags at their base values and only switches on
            // IsSettable, so it takes part in input and output, unlike the members loaded after
            // it.
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            // A null o fails before the custom exception can be thrown: o.GetType() is evaluated
            // to build the message and raises its own NullReferenceException.
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            return obj.Key;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            // RequireReference<string> gets the raw value and the name "Key", and its result is
            // what gets stored on the extension.
            obj.Key = ZTypeDescriptor.RequireReference<string>(val, "Key");
        }
    }
    public class WebPageDocumentExtensionObjectDescriptor_Payload_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Payload has the same shape as Key: a string with no default value, an empty set, no
        /// IApiAuthorize, and both reading and writing allowed.
        /// </summary>
        public WebPageDocumentExtensionObjectDescriptor_Payload_Property(IZTypeMap typeMap)
            : base(typeMap, "Payload", "payload", typeof(string), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            return obj.Payload;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            // Writing Payload replaces the whole string. Nothing here relates it to Key or checks
            // its content beyond what RequireReference does.
            obj.Payload = ZTypeDescriptor.RequireReference<string>(val, "Payload");
        }
    }
    public class WebPageDocumentExtensionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid can only be read here. There is no SetValue override and IsSettable keeps its base
        /// value, while the ignore flags keep it out of input and output.
        /// </summary>
        public WebPageDocumentExtensionObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            return obj.Uuid;
        }
    }
    public class WebPageDocumentExtensionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties is typed as Dictionary&lt;string, object&gt;, and GetValue returns the
        /// extension's member without changing it.
        /// </summary>
        public WebPageDocumentExtensionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            return obj.EventProperties;
        }
    }
    public class WebPageDocumentExtensionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventTags has the same type and flags as EventProperties and is likewise readable only
        /// through this descriptor.
        /// </summary>
        public WebPageDocumentExtensionObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            return obj.EventTags;
        }
    }
    public class WebPageDocumentExtensionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed as IZLogger and has no write path in this descriptor.
        /// </summary>
        public WebPageDocumentExtensionObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            return obj.Log;
        }
    }
    public class WebPageDocumentExtensionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageDocumentExtensionObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // Context is the only inherited, ignored member of the extension that sets IsSettable,
            // which matches the SetValue override below.
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            return obj.Context;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentExtension ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentExtension");
            // The value is passed through RequireReference<IZContext> with the name "Context"
            // before it replaces the extension's context.
            obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
