// summary:	Implements the web page editor detail object descriptor class
using System;
using System.Collections.Generic;





namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Describes three members of WebPageEditorDetail (EventTags, Log and Context) as property
    /// descriptors built against a shared IZTypeMap. Each pairs a PascalCase name with its
    /// camelCase form and the member's CLR type. All three are marked as ignored on input and
    /// output and as inherited. Only Context is also settable and overrides SetValue. Every
    /// accessor casts its argument with as and throws NullReferenceException when the object is not
    /// a WebPageEditorDetail.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventTags"
            , "eventTags"
            , typeof(Dictionary<string, object>)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            // A null o also ends in NullReferenceException: as yields null, and building the
            // message then calls o.GetType() on null. An object of another type gets a message
            // naming its runtime type.
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageEditorDetail")).EventTags;
        }
    }
    public class WebPageEditorDetailObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Log"
            , "log"
            , typeof(IZ.Core.Observability.Logging.IZLogger)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageEditorDetail")).Log;
        }
    }
    public class WebPageEditorDetailObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Context"
            , "context"
            , typeof(IZ.Core.Contexts.IZContext)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // Context is the only member here with IsSettable, and its class is the only one here
            // that overrides SetValue; EventTags and Log expose a getter alone.
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageEditorDetail")).Context;
        }
        /// <summary>
        /// The incoming value goes through RequireReference with the PascalCase name, not a plain
        /// as cast like the nullable string setters in the other descriptors of this namespace.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageEditorDetail")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
