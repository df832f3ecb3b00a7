/*
 * Describes the properties of WebPageDocumentLessonStep and WebPageDocument to the IZ type system,
 * so that code holding only an object reference can read and write them by name. Each property
 * class passes its PascalCase name, camelCase name, CLR type and default value to the
 * ZPropertyDescriptor base and sets flags. It overrides GetValue, and SetValue when it sets
 * IsSettable, by casting the untyped object to the owning type and touching one property.
 * WebPageDocumentObjectDescriptor builds its property descriptors with the typeMap it receives and
 * registers them through LoadProperty. The typeMap is the only value the classes share, and none
 * declares fields of its own.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocumentLessonStep.Uuid
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentLessonStepObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Passes string as the CLR type, null as the default and an empty name set to the base.
        /// IsSettable is left unset and SetValue is not overridden, so this descriptor offers reads
        /// only. EventProperties, EventTags and Log below follow the same flag pattern; Context
        /// adds IsSettable.
        /// </summary>
        public WebPageDocumentLessonStepObjectDescriptor_Uuid_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        /// <summary>
        /// Casts with as and throws NullReferenceException naming the runtime type when o is some
        /// other class. For example, passing a WebPageDocument gives the message
        /// "Veldetro.Core.WebPages.WebPageDocument is not a WebPageDocumentLessonStep". A null o
        /// also ends in NullReferenceException, but o.GetType() raises it while the message is
        /// being built, so that text never appears.
        /// </summary>
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocumentLessonStep
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep"));
            // A null Uuid on the step comes back as null without error; the descriptor adds no
            // conversion or default.
            return instance.Uuid;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocumentLessonStep.EventProperties
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentLessonStepObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same shape as the Uuid descriptor, with Dictionary&lt;string, object&gt; as the declared
        /// type. Only the names and the member read in GetValue differ from EventTags below.
        /// </summary>
        public WebPageDocumentLessonStepObjectDescriptor_EventProperties_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocumentLessonStep
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep"));
            // Returns whatever the EventProperties member yields, typed as object; callers must
            // cast back to Dictionary<string, object> themselves.
            return instance.EventProperties;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocumentLessonStep.EventTags
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentLessonStepObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declared with the same Dictionary&lt;string, object&gt; type as EventProperties, so the
        /// two descriptors can only be told apart by their names.
        /// </summary>
        public WebPageDocumentLessonStepObjectDescriptor_EventTags_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocumentLessonStep
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep"));
            // The result is typed as object like every GetValue here; no check ties it to the
            // declared dictionary type at this point.
            return instance.EventTags;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocumentLessonStep.Log
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentLessonStepObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declares IZLogger as the type. Like the three descriptors above, it is read-only here
        /// because no SetValue is overridden.
        /// </summary>
        public WebPageDocumentLessonStepObjectDescriptor_Log_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocumentLessonStep
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep"));
            // Hands back the step's logger as is; whether it is null depends entirely on the step.
            return instance.Log;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocumentLessonStep.Context
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentLessonStepObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The only LessonStep descriptor in this file that sets IsSettable alongside the three
        /// shared flags. It is also the only one of them that overrides SetValue.
        /// </summary>
        public WebPageDocumentLessonStepObjectDescriptor_Context_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocumentLessonStep
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep"));
            // Reads the current context of the step; SetValue below is the counterpart that
            // replaces it.
            return instance.Context;
        }
        /// <summary>
        /// Checks o the same way GetValue does before it looks at val, so a wrong target fails
        /// before any conversion of the value is attempted.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocumentLessonStep
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep"));
            // The value goes through RequireReference typed to IZContext with the literal
            // "Context". Only its result, not the raw val, is assigned to the step.
            var value = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
            instance.Context = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for type WebPageDocument
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Passes the name WebPageDocument, a second name WebPageDocumentInput, the CLR type and
        /// two false arguments to ZObjectDescriptor. It then registers 28 property descriptors,
        /// each constructed with this same typeMap.
        /// </summary>
        public WebPageDocumentObjectDescriptor([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "WebPageDocument", "WebPageDocumentInput", typeof(Veldetro.Core.WebPages.WebPageDocument), false, false)
        {
            // One LoadProperty call per property. A descriptor class that is not listed here is
            // not attached by this constructor. The last five calls reuse the names Uuid,
            // EventProperties, EventTags, Log and Context, which the LessonStep descriptors above
            // also carry.
            LoadProperty(new WebPageDocumentObjectDescriptor_SchemaVersion_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_PageId_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Subtitle_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Preview_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Description_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_SeoTitle_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_RedirectToPath_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Ancestors_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_BreadcrumbPaths_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Keywords_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_PreviewImageFileId_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_PreviewImageFileVersionId_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_PreviewImageAlt_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_PdfExemption_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_PdfDesignId_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Lesson_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Book_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Sections_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Relationships_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Extensions_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Provenance_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageDocumentObjectDescriptor_Context_Property(typeMap));
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.SchemaVersion
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_SchemaVersion_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declares uint with a boxed (uint)0 default. The cast makes the boxed default a uint,
        /// matching the declared type, because a bare 0 literal would box as int.
        /// </summary>
        public WebPageDocumentObjectDescriptor_SchemaVersion_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "SchemaVersion", "schemaVersion", typeof(uint), (uint)0, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // Each read boxes the uint into a new object, so the caller gets an object that
            // unboxes only as uint.
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.SchemaVersion;
        }
        /// <summary>
        /// Validates o first, like every as-cast setter here, then converts val without calling
        /// RequireReference.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // A null val becomes 0. Unboxing needs the exact type: a boxed 7u sets 7 and null sets
            // 0, while a boxed int 7 or a long 7 throws InvalidCastException even though the
            // number fits.
            instance.SchemaVersion = (uint)(val ?? (uint)0);
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.PageId
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_PageId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// PageId and Title pass no trailing argument after the final null. In this file that extra
        /// true appears only on properties whose setter does not call RequireReference.
        /// </summary>
        public WebPageDocumentObjectDescriptor_PageId_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "PageId", "pageId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Returns the stored page id unchanged; no trimming or normalising happens on read.
            return instance.PageId;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // The literal passed equals the PascalCase name given to the base constructor, as in
            // every RequireReference call in this file. Renaming the property means updating both
            // strings.
            var value = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "PageId");
            instance.PageId = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Title
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Title_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same shape as PageId: a string with a null default, no trailing base argument, and a
        /// setter that goes through RequireReference.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Title_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Title", "title", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Title;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Only the result of RequireReference is stored, so Title never receives val directly.
            var value = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Title");
            instance.Title = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Subtitle
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Subtitle_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Passes an extra true after the final null. Subtitle is the first property of this
        /// document whose setter uses a plain as-cast instead of RequireReference.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Subtitle_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Subtitle", "subtitle", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Subtitle;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // as string never throws. Null stays null, and any non-string value, for example a
            // boxed int 42, clears Subtitle to null instead of failing.
            var value = val as string;
            instance.Subtitle = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Preview
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Preview_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Follows the Subtitle layout exactly, including the trailing true and the as-cast setter.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Preview_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Preview", "preview", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Preview;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // A StringBuilder or other non-string value also becomes null here, so callers have to
            // convert to string before setting.
            var value = val as string;
            instance.Preview = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Description
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Description_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Another nullable-style string: trailing true, null default, and an as-cast setter.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Description_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Description", "description", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Description;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Passing null is accepted and stores null, which is how a description gets cleared
            // through this descriptor.
            var value = val as string;
            instance.Description = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.SeoTitle
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_SeoTitle_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same layout as Description, differing only in names and the member it reads and writes.
        /// </summary>
        public WebPageDocumentObjectDescriptor_SeoTitle_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "SeoTitle", "seoTitle", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.SeoTitle;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // The assignment always runs, so an unusable val still overwrites SeoTitle with null
            // and erases any earlier value.
            var value = val as string;
            instance.SeoTitle = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.RedirectToPath
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_RedirectToPath_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declared as string with the trailing true, like the other as-cast properties.
        /// </summary>
        public WebPageDocumentObjectDescriptor_RedirectToPath_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "RedirectToPath", "redirectToPath", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.RedirectToPath;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // No path check happens here; any string, including an empty one, is stored as given.
            var value = val as string;
            instance.RedirectToPath = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Ancestors
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Ancestors_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// List&lt;string&gt; without the trailing true, with a setter that uses RequireReference.
        /// BreadcrumbPaths right after has the same declared type but passes the trailing true and
        /// sets its value through reflection.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Ancestors_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Ancestors", "ancestors", typeof(System.Collections.Generic.List<string>), null, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Ancestors;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Assigns the list returned by RequireReference; this line makes no copy of its own.
            var value = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>> (val, "Ancestors");
            instance.Ancestors = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.BreadcrumbPaths
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_BreadcrumbPaths_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Shares List&lt;string&gt; with Ancestors and Keywords but, unlike them, passes the
        /// trailing true.
        /// </summary>
        public WebPageDocumentObjectDescriptor_BreadcrumbPaths_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "BreadcrumbPaths", "breadcrumbPaths", typeof(System.Collections.Generic.List<string>), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Reads straight through the property, unlike SetValue below, which goes through
            // reflection.
            return instance.BreadcrumbPaths;
        }
        /// <summary>
        /// The only setter in this file that skips the as-cast of o. PropertyInfo.SetValue checks
        /// both arguments at run time: an o that is not a WebPageDocument raises TargetException,
        /// and a val not assignable to List&lt;string&gt; raises ArgumentException. The other
        /// setters throw NullReferenceException for a wrong o instead.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // The lookup runs on every call and uses the literal name. If the property were
            // renamed without updating this string, GetProperty would return null and the next
            // line would fail.
            var prop = typeof(Veldetro.Core.WebPages.WebPageDocument).GetProperty("BreadcrumbPaths");
            // A null val is written as null; nothing here substitutes an empty list.
            prop.SetValue(o, val);
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Keywords
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Keywords_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Mirrors Ancestors: List&lt;string&gt;, no trailing true, and RequireReference with the
        /// matching name.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Keywords_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Keywords", "keywords", typeof(System.Collections.Generic.List<string>), null, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Keywords;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // As with Ancestors, the stored list is whatever RequireReference returns; duplicate
            // or empty keywords are not filtered here.
            var value = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>> (val, "Keywords");
            instance.Keywords = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.PreviewImageFileId
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_PreviewImageFileId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The first of three preview image properties, all strings with the trailing true and
        /// as-cast setters.
        /// </summary>
        public WebPageDocumentObjectDescriptor_PreviewImageFileId_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "PreviewImageFileId", "previewImageFileId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.PreviewImageFileId;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // File id, version id and alt text are set independently, and nothing here keeps the
            // three consistent with each other.
            var value = val as string;
            instance.PreviewImageFileId = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.PreviewImageFileVersionId
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_PreviewImageFileVersionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declared as string, not as a number. A numeric val, such as a boxed long 3, would be
        /// turned into null by the as-cast in SetValue.
        /// </summary>
        public WebPageDocumentObjectDescriptor_PreviewImageFileVersionId_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "PreviewImageFileVersionId", "previewImageFileVersionId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.PreviewImageFileVersionId;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            var value = val as string;
            instance.PreviewImageFileVersionId = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.PreviewImageAlt
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_PreviewImageAlt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same string layout as the two preview image ids above it.
        /// </summary>
        public WebPageDocumentObjectDescriptor_PreviewImageAlt_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "PreviewImageAlt", "previewImageAlt", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.PreviewImageAlt;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // An empty string is stored as is and is distinct from null, which a non-string val
            // produces.
            var value = val as string;
            instance.PreviewImageAlt = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.FlagVal
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_FlagVal_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The second uint property, built exactly like SchemaVersion with a boxed (uint)0 default.
        /// </summary>
        public WebPageDocumentObjectDescriptor_FlagVal_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "FlagVal", "flagVal", typeof(uint), (uint)0, new System.Collections.Generic.HashSet<string>(), null) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Callers must unbox the result as uint; unboxing it as int throws
            // InvalidCastException.
            return instance.FlagVal;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Same unboxing rule as SchemaVersion: val must be a boxed uint or null. A value
            // computed as int, for example a boxed int 5, throws InvalidCastException unless it is
            // cast to uint before the call.
            instance.FlagVal = (uint)(val ?? (uint)0);
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.PdfExemption
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_PdfExemption_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// A string with the trailing true and an as-cast setter, like the other optional text
        /// properties.
        /// </summary>
        public WebPageDocumentObjectDescriptor_PdfExemption_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "PdfExemption", "pdfExemption", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.PdfExemption;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // A non-string val clears PdfExemption to null instead of raising an error.
            var value = val as string;
            instance.PdfExemption = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.PdfDesignId
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_PdfDesignId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declared as string like PdfExemption; no lookup of the id happens in this descriptor.
        /// </summary>
        public WebPageDocumentObjectDescriptor_PdfDesignId_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "PdfDesignId", "pdfDesignId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.PdfDesignId;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // The two Pdf properties are set through separate descriptors, and neither setter
            // reads or checks the other.
            var value = val as string;
            instance.PdfDesignId = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Lesson
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Lesson_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declares the nested WebPageDocumentLesson type and passes a set holding one null entry
        /// instead of an empty set. Book, Sections, Relationships and Extensions, the other
        /// properties typed to WebPages classes, do the same.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Lesson_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Lesson", "lesson", typeof(Veldetro.Core.WebPages.WebPageDocumentLesson), null, new System.Collections.Generic.HashSet<string>{ null }, null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Lesson;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // val ?? null evaluates to val, so this acts as val as WebPageDocumentLesson. A lesson
            // object is assigned, while null or any other type, such as a WebPageDocumentBook,
            // sets Lesson to null.
            var value = (val  ?? null) as Veldetro.Core.WebPages.WebPageDocumentLesson;
            instance.Lesson = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Book
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Book_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same layout as Lesson, with the one-null set and the trailing true, but typed to
        /// WebPageDocumentBook.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Book_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Book", "book", typeof(Veldetro.Core.WebPages.WebPageDocumentBook), null, new System.Collections.Generic.HashSet<string>{ null }, null, true) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Book;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Lesson and Book are set independently. Assigning a book does not clear Lesson, so a
            // document can hold both or neither.
            var value = (val  ?? null) as Veldetro.Core.WebPages.WebPageDocumentBook;
            instance.Book = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Sections
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Sections_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// A list of section objects. It gets the one-null set like Lesson but, unlike Lesson and
        /// Book, no trailing true, and its setter uses RequireReference.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Sections_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Sections", "sections", typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageDocumentSection>), null, new System.Collections.Generic.HashSet<string>{ null }, null) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Sections;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Assigns the whole list at once; there is no per-section add or merge through this
            // descriptor.
            var value = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageDocumentSection>> (val, "Sections");
            instance.Sections = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Relationships
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Relationships_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same layout as Sections, with WebPageDocumentRelated as the element type.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Relationships_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Relationships", "relationships", typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageDocumentRelated>), null, new System.Collections.Generic.HashSet<string>{ null }, null) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Relationships;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // Only the list reference is handled; entries inside are not examined here, so
            // duplicates or null entries pass through unchanged.
            var value = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageDocumentRelated>> (val, "Relationships");
            instance.Relationships = value;
        }
    }
    
    /// <summary>
    /// ZObjectDescriptor for property WebPageDocument.Extensions
    /// </summary>
    [IZ.Core.Api.Types.ZObjectDescription]
    public class WebPageDocumentObjectDescriptor_Extensions_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The last descriptor in this file, laid out like Sections and Relationships and differing
        /// only in names and the element type WebPageDocumentExtension.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Extensions_Property([System.Diagnostics.CodeAnalysis.DisallowNull] IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Extensions", "extensions", typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageDocumentExtension>), null, new System.Collections.Generic.HashSet<string>{ null }, null) 
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            return instance.Extensions;
        }
        public override void SetValue(object o, object val)
        {
            var instance = (o as Veldetro.Core.WebPages.WebPageDocument
                ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument"));
            // As with the other list setters, o is validated before val, so a wrong target is
            // reported even when val is also wrong.
            var value = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.WebPageDocumentExtension>> (val, "Extensions");
            instance.Extensions = value;
        }
    }
}
