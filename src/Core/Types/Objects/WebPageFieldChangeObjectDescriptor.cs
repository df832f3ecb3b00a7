// summary:	Implements the web page field change object descriptor class
using System;
using System.Collections.Generic;





namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Builds the descriptor for WebPageFieldChange by loading eight property descriptors, each
    /// constructed against the same IZTypeMap and each reading its member through a checked as
    /// cast. Field, Before and After are settable and carry a SetValue. Before and After store
    /// whatever val as string yields, so a non-string becomes null, while Field goes through
    /// RequireReference. Uuid, EventProperties, EventTags, Log and Context are flagged as ignored
    /// on input and output and as inherited, and of those only Context can be set.
    /// </summary>
    public class WebPageFieldChangeObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// The base receives the type name, the same name with an Input suffix and the CLR type,
        /// followed by false, false and (byte)0 as given.
        /// </summary>
        public WebPageFieldChangeObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "WebPageFieldChange", "WebPageFieldChangeInput", typeof(Veldetro.Core.WebPages.Editing.WebPageFieldChange), false, false, (byte)0)
        {
            // The type's own fields (Field, Before and After) load first, followed by the five
            // ignored, inherited members.
            LoadProperty(new WebPageFieldChangeObjectDescriptor_Field_Property(typeMap));
            LoadProperty(new WebPageFieldChangeObjectDescriptor_Before_Property(typeMap));
            LoadProperty(new WebPageFieldChangeObjectDescriptor_After_Property(typeMap));
            LoadProperty(new WebPageFieldChangeObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageFieldChangeObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageFieldChangeObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageFieldChangeObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageFieldChangeObjectDescriptor_Context_Property(typeMap));
        }
    }
    public class WebPageFieldChangeObjectDescriptor_Field_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageFieldChangeObjectDescriptor_Field_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Field"
            , "field"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            // Field sets only IsSettable; the ignore and inherited flags are not touched by this
            // constructor.
            IsSettable = true;
        }
        /// <summary>
        /// The cast is checked first. A WebPageFieldChange returns its Field, and any other object
        /// throws NullReferenceException naming its runtime type. A null o also throws
        /// NullReferenceException, when the message calls o.GetType().
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).Field;
        }
        /// <summary>
        /// RequireReference receives the raw value and the name "Field", and whatever it returns is
        /// stored, so the null case is decided there rather than here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).Field = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Field");
        }
    }
    public class WebPageFieldChangeObjectDescriptor_Before_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The final constructor argument is true here and for After, the two members whose setters
        /// accept null. It is false for Field, whose setter goes through RequireReference.
        /// </summary>
        public WebPageFieldChangeObjectDescriptor_Before_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Before"
            , "before"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , true)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).Before;
        }
        /// <summary>
        /// val as string stores null both for a null val and for a value of another type: passing
        /// the boxed int 42 leaves Before null rather than throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).Before = val as string;
        }
    }
    public class WebPageFieldChangeObjectDescriptor_After_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageFieldChangeObjectDescriptor_After_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "After"
            , "after"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , true)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).After;
        }
        /// <summary>
        /// Same conversion as Before: only an actual string survives, and anything else becomes
        /// null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).After = val as string;
        }
    }
    /// <summary>
    /// Uuid, EventProperties, EventTags and Log below are read-only here: none of them sets
    /// IsSettable and none overrides SetValue.
    /// </summary>
    public class WebPageFieldChangeObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageFieldChangeObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Uuid"
            , "uuid"
            , typeof(string)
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
            return (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).Uuid;
        }
    }
    /// <summary>
    /// Exposes EventProperties, typed as Dictionary&lt;string, object&gt;, through GetValue alone.
    /// </summary>
    public class WebPageFieldChangeObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageFieldChangeObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties"
            , "eventProperties"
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
            return (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).EventProperties;
        }
    }
    public class WebPageFieldChangeObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageFieldChangeObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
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
            return (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).EventTags;
        }
    }
    /// <summary>
    /// Log is typed as IZLogger and, like the other ignored members, can only be read through this
    /// descriptor.
    /// </summary>
    public class WebPageFieldChangeObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageFieldChangeObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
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
            return (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).Log;
        }
    }
    /// <summary>
    /// Context is the one ignored, inherited member that is also settable, so among the five it
    /// alone pairs those flags with a SetValue override.
    /// </summary>
    public class WebPageFieldChangeObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageFieldChangeObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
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
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).Context;
        }
        /// <summary>
        /// Context goes through RequireReference&lt;IZContext&gt; with the name "Context", the same
        /// path the WebPageEditorDetail descriptor uses for its Context.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageFieldChange ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageFieldChange")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
