    /*
     * Describes individual members of WebPageDocumentBook to the type map, so they can be read
     * and, where allowed, written through plain object references instead of typed code. Each
     * descriptor class hands its member name, camel-case name and CLR type to the
     * ZPropertyDescriptor base and sets flags in its constructor. Each one overrides GetValue, and
     * only the two settable members, Editions and Context, also override SetValue. Every accessor
     * first casts its argument to WebPageDocumentBook and throws when the cast fails, so the
     * descriptors work only on that type or types derived from it.
     */
    using System;
    using System.Collections.Generic;
    using IZ.Core.Api;
    using IZ.Core.Api.Types;
    using IZ.Core.Data.Attributes;
    using IZ.Core.Observability.Logging;
    using IZ.Core.Contexts;

    #nullable disable
namespace Veldetro.Core.Types.Objects
{
    public class WebPageDocumentBookObjectDescriptor_Editions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Editions is the only member in this file whose base call gets a set holding one null
        /// entry instead of an empty set. The list-typed Styles member of the diagram descriptor
        /// gets the same one-element set.
        /// </summary>
        public WebPageDocumentBookObjectDescriptor_Editions_Property(IZTypeMap typeMap) : base(typeMap, "Editions", "editions", typeof (System.Collections.Generic.List<global::Veldetro.Core.WebPages.WebPageDocumentBookEdition>), null, new System.Collections.Generic.HashSet<string>(){null}, null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // When o is null, o.GetType() inside the message formatting throws first, so a null
            // target also ends in a NullReferenceException, only without the custom text. A target
            // of another type gets the message naming its runtime type.
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentBook ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentBook", o.GetType()))).Editions;
        }
        /// <summary>
        /// The incoming value goes through RequireReference, together with the member name, before
        /// it is assigned. The optional string setters in the diagram descriptor use a plain
        /// as-cast instead.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentBook ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentBook", o.GetType()))).Editions = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<global::Veldetro.Core.WebPages.WebPageDocumentBookEdition>>(val, "Editions");
        }
    }
    public class WebPageDocumentBookObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof (System.String), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            // Uuid, EventProperties, EventTags and Log all carry these same three flags. Their
            // classes override only GetValue, so these descriptors give them no write path of
            // their own.
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentBook ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentBook", o.GetType()))).Uuid;
        }
    }
    public class WebPageDocumentBookObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof (Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentBook ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentBook", o.GetType()))).EventProperties;
        }
    }
    public class WebPageDocumentBookObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof (System.Collections.Generic.Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentBook ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentBook", o.GetType()))).EventTags;
        }
    }
    public class WebPageDocumentBookObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof (IZLogger), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentBook ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentBook", o.GetType()))).Log;
        }
    }
    public class WebPageDocumentBookObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageDocumentBookObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof (IZContext), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            // Context differs from the other input- and output-ignored, inherited members by also
            // being settable. Its SetValue requires an IZContext reference through
            // RequireReference.
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentBook ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentBook", o.GetType()))).Context;
        }
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentBook ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentBook", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
