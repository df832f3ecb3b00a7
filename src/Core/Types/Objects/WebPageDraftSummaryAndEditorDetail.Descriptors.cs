/*
 * Supplies hand-written property accessors so a type map can read and write members of
 * WebPageDraftSummary and WebPageEditorDetail without reflection. Each descriptor passes its base
 * a PascalCase name, a camelCase name and a CLR type, then overrides GetValue and, when settable,
 * SetValue; both cast the target with `as` and throw a NullReferenceException naming the actual
 * runtime type when the cast fails. Setters turn the boxed incoming value into the member type:
 * value types fall back to a fixed default on null, nullable members accept null, and other
 * reference members go through RequireReference. WebPageEditorDetailObjectDescriptor builds one
 * instance of each editor-detail descriptor and registers it through LoadProperty.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only accessor for the EventProperties dictionary of a WebPageDraftSummary; it sets
    /// IsInputIgnored, IsOutputIgnored and IsInherited and overrides only GetValue.
    /// </summary>
    public class WebPageDraftSummaryObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Base arguments are the member name, its camelCase form, the CLR type
        /// Dictionary&lt;string, object&gt;, a default value of null, an empty string set, another
        /// default, and a final false; the same argument layout repeats in every descriptor below.
        /// </summary>
        public WebPageDraftSummaryObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // The `as` cast yields null for an object of another type, which sends control to the
            // throw with that type in the message. If o itself is null, o.GetType() inside
            // string.Format throws its own NullReferenceException first, so the formatted message
            // is never built.
            return (o as Veldetro.Core.WebPages.Editing.WebPageDraftSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageDraftSummary", o.GetType()))).EventProperties;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Same shape as the EventProperties descriptor, but for the EventTags dictionary of a
    /// WebPageDraftSummary: hidden from input and output, marked inherited, and readable only.
    /// </summary>
    public class WebPageDraftSummaryObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDraftSummaryObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // Returns the live dictionary reference stored on the summary, so a caller that
            // changes the result changes the summary's own EventTags.
            return (o as Veldetro.Core.WebPages.Editing.WebPageDraftSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageDraftSummary", o.GetType()))).EventTags;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes the summary's Log member, typed as IZLogger, through the same ignored, inherited,
    /// get-only pattern.
    /// </summary>
    public class WebPageDraftSummaryObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDraftSummaryObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageDraftSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageDraftSummary", o.GetType()))).Log;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the summary's Context member; it is the only WebPageDraftSummary descriptor
    /// here that also sets IsSettable and overrides SetValue.
    /// </summary>
    public class WebPageDraftSummaryObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDraftSummaryObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // IsSettable pairs with the SetValue override below; the three ignored and inherited
            // descriptors above set neither.
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageDraftSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageDraftSummary", o.GetType()))).Context;
        }

        /// <summary>
        /// C# evaluates the assignment target before the right-hand side, so a wrong target type
        /// throws before RequireReference ever sees val. The literal "Context" passed to
        /// RequireReference matches the name given to the base constructor.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageDraftSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageDraftSummary", o.GetType()))).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Object-level descriptor for WebPageEditorDetail whose constructor gathers all of its
    /// property descriptors into one registration.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Passes "WebPageEditorDetail" as the type name and "WebPageEditorDetailInput" as a second
        /// name, the CLR type, two false flags and a default.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "WebPageEditorDetail", "WebPageEditorDetailInput", typeof(Veldetro.Core.WebPages.Editing.WebPageEditorDetail), false, false, default)
        {
            
            // Registers 26 property descriptors in a fixed sequence, each built from the same
            // typeMap this constructor received. Adding a member to WebPageEditorDetail needs both
            // a new descriptor class and a LoadProperty line here.
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_PageId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_Document_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_RevisionId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_Digest_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_SourceKind_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_IsDraft_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_DraftState_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_EditSequence_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_SubmittedSequence_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_SubmittedAt_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_BasePublishedRevisionId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_CurrentRevisionId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_PublicationSequence_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_IsManaged_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_Keywords_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_Priority_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_IsEditable_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_Reason_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_PublishedSummary_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_Change_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_BookProblems_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_Uuid_Property(typeMap));
            // Uuid and EventProperties, registered just before this point and here, set
            // IsInputIgnored, IsOutputIgnored and IsInherited in their own constructors, so they
            // are registered like any other entry and marked only through those flags.
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageEditorDetailObjectDescriptor_Context_Property(typeMap));
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Settable descriptor for the string PageId; its final base argument is false, and its setter
    /// goes through RequireReference rather than a plain `as` cast.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_PageId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_PageId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PageId", "pageId", typeof(string), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).PageId;
        }

        /// <summary>
        /// RequireReference is used here, while nullable strings such as RevisionId use `val as
        /// string`; which one a property uses lines up with the final base-constructor argument
        /// being false or true.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).PageId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "PageId");
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Accessor for the WebPageDocument held by the editor detail.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_Document_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike the scalar and list descriptors, the string set here holds one null entry
        /// ({default}); Priority, PublishedSummary and Change pass the same one-entry set.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_Document_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Document", "document", typeof(Veldetro.Core.WebPages.WebPageDocument), default, new System.Collections.Generic.HashSet<string>() {default}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Document;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Document = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.WebPages.WebPageDocument>(val, "Document");
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// String descriptor whose final base argument is true; its setter stores null rather than
    /// rejecting it.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_RevisionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_RevisionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "RevisionId", "revisionId", typeof(string), default, new System.Collections.Generic.HashSet<string>() {}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).RevisionId;
        }

        /// <summary>
        /// `val as string` stores null both when val is null and when val is not a string, such as
        /// a boxed number, so a wrongly typed value clears RevisionId without raising an error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).RevisionId = val as string;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_Digest_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same settable, nullable string pattern as RevisionId, applied to Digest.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_Digest_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Digest", "digest", typeof(string), default, new System.Collections.Generic.HashSet<string>() {}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Digest;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Digest = val as string;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Accessor for SourceKind, typed as the WebPageRevisionSource enum.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_SourceKind_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_SourceKind_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SourceKind", "sourceKind", typeof(Veldetro.Core.WebPages.WebPageRevisionSource), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).SourceKind;
        }

        /// <summary>
        /// A null val falls back to WebPageRevisionSource.Unknown before unboxing; a boxed value of
        /// an unrelated type, such as a string, makes the unboxing cast throw InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).SourceKind = (Veldetro.Core.WebPages.WebPageRevisionSource)(val ?? Veldetro.Core.WebPages.WebPageRevisionSource.Unknown);
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_IsDraft_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Boolean descriptor that passes false as the default value argument, matching the false
        /// the setter falls back to on null.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_IsDraft_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "IsDraft", "isDraft", typeof(bool), false, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).IsDraft;
        }

        /// <summary>
        /// Null becomes false; any boxed non-bool value throws InvalidCastException when unboxed.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).IsDraft = (bool)(val ?? false);
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Accessor for DraftState, typed as the WebPageDraftState enum; it uses the same
    /// null-to-Unknown setter pattern as SourceKind.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_DraftState_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_DraftState_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DraftState", "draftState", typeof(Veldetro.Core.WebPages.WebPageDraftState), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).DraftState;
        }

        /// <summary>
        /// With val null the cast sees WebPageDraftState.Unknown, so clearing the value sets the
        /// Unknown state rather than leaving the old one.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).DraftState = (Veldetro.Core.WebPages.WebPageDraftState)(val ?? Veldetro.Core.WebPages.WebPageDraftState.Unknown);
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_EditSequence_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Unsigned counter descriptor whose default value argument is 0U, the same value the
        /// setter uses for null.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_EditSequence_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EditSequence", "editSequence", typeof(uint), 0U, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).EditSequence;
        }

        /// <summary>
        /// Unboxing needs a boxed uint: null gives 0, a boxed 3U gives 3, but a boxed long 3L
        /// throws InvalidCastException, so callers must supply the exact type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).EditSequence = (uint)(val ?? 0U);
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_SubmittedSequence_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Nullable counterpart to EditSequence: typed uint?, default null, final base argument
        /// true.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_SubmittedSequence_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SubmittedSequence", "submittedSequence", typeof(uint?), default, new System.Collections.Generic.HashSet<string>() {}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).SubmittedSequence;
        }

        /// <summary>
        /// `as uint?` keeps null as null instead of mapping it to 0 the way EditSequence does; a
        /// boxed 4U yields 4, and a value of an unrelated type such as a string yields null instead
        /// of throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).SubmittedSequence = val as uint?;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_SubmittedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Nullable timestamp descriptor for SubmittedAt, typed DateTime? with the final base
        /// argument true.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_SubmittedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SubmittedAt", "submittedAt", typeof(System.DateTime?), default, new System.Collections.Generic.HashSet<string>() {}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).SubmittedAt;
        }

        /// <summary>
        /// A boxed DateTime is stored as is; null or a value of any other type, such as a date
        /// string, leaves SubmittedAt null rather than throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).SubmittedAt = val as System.DateTime?;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Nullable string descriptor for BasePublishedRevisionId, following the same `as string`
    /// pattern as RevisionId.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_BasePublishedRevisionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_BasePublishedRevisionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BasePublishedRevisionId", "basePublishedRevisionId", typeof(string), default, new System.Collections.Generic.HashSet<string>() {}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).BasePublishedRevisionId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).BasePublishedRevisionId = val as string;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Nullable string descriptor for CurrentRevisionId, the same pattern again, so a non-string
    /// value also becomes null.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_CurrentRevisionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_CurrentRevisionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "CurrentRevisionId", "currentRevisionId", typeof(string), default, new System.Collections.Generic.HashSet<string>() {}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).CurrentRevisionId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).CurrentRevisionId = val as string;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Unsigned counter for PublicationSequence, built like EditSequence with 0U as both the base
    /// default and the null fallback.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_PublicationSequence_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_PublicationSequence_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PublicationSequence", "publicationSequence", typeof(uint), 0U, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).PublicationSequence;
        }

        /// <summary>
        /// As with EditSequence, only a boxed uint or null is accepted; null resets the counter to
        /// 0.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).PublicationSequence = (uint)(val ?? 0U);
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Boolean descriptor for IsManaged, built like IsDraft with false as both the default argument
    /// and the null fallback.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_IsManaged_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_IsManaged_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "IsManaged", "isManaged", typeof(bool), false, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).IsManaged;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).IsManaged = (bool)(val ?? false);
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Accessor for Keywords, a List&lt;string&gt;; the string set is empty and the final argument
    /// false, so it follows the RequireReference pattern rather than accepting null through `as`.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_Keywords_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_Keywords_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Keywords", "keywords", typeof(System.Collections.Generic.List<string>), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Keywords;
        }

        /// <summary>
        /// The literal "Keywords" passed to RequireReference matches the name passed to the base
        /// constructor.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Keywords = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "Keywords");
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The member is named Priority, but its CLR type is WebPageCatalogueEntry; the descriptor is
    /// nullable (final argument true) and passes the one-null-entry string set.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_Priority_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_Priority_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Priority", "priority", typeof(Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry), default, new System.Collections.Generic.HashSet<string>() {default}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Priority;
        }

        /// <summary>
        /// An object that is not a WebPageCatalogueEntry is stored as null rather than rejected.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Priority = val as Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_IsEditable_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Boolean descriptor for IsEditable, built like IsDraft and IsManaged.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_IsEditable_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "IsEditable", "isEditable", typeof(bool), false, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).IsEditable;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).IsEditable = (bool)(val ?? false);
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_Reason_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Nullable string descriptor for Reason; null or a non-string value clears it.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_Reason_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Reason", "reason", typeof(string), default, new System.Collections.Generic.HashSet<string>() {}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Reason;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Reason = val as string;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_PublishedSummary_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Descriptor for the nested WebPagePublishedSummary object; nullable, with the
        /// one-null-entry string set like Document, Priority and Change.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_PublishedSummary_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PublishedSummary", "publishedSummary", typeof(Veldetro.Core.WebPages.Editing.WebPagePublishedSummary), default, new System.Collections.Generic.HashSet<string>() {default}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).PublishedSummary;
        }

        /// <summary>
        /// The `as` cast stores null for null input or any object of another type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).PublishedSummary = val as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_Change_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Descriptor for the nested WebPageChangeSummary held in Change, built the same way as
        /// PublishedSummary.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_Change_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Change", "change", typeof(Veldetro.Core.WebPages.Editing.WebPageChangeSummary), default, new System.Collections.Generic.HashSet<string>() {default}, default, true)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Change;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Change = val as Veldetro.Core.WebPages.Editing.WebPageChangeSummary;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    public class WebPageEditorDetailObjectDescriptor_BookProblems_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Accessor for BookProblems, a List&lt;string&gt;, which uses the same RequireReference
        /// setter pattern as Keywords.
        /// </summary>
        public WebPageEditorDetailObjectDescriptor_BookProblems_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BookProblems", "bookProblems", typeof(System.Collections.Generic.List<string>), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).BookProblems;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).BookProblems = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "BookProblems");
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Get-only descriptor for the editor detail's Uuid string; like the draft-summary event and
    /// log descriptors, it sets the ignored and inherited flags and leaves IsSettable unset.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // With no SetValue override, this descriptor only reads Uuid.
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).Uuid;
        }
    }
}

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Editor-detail counterpart of the draft-summary EventProperties descriptor, with the same CLR
    /// type, flags and get-only shape.
    /// </summary>
    public class WebPageEditorDetailObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageEditorDetailObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>() {}, default, false)
        {
            
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // It differs from the draft-summary version only in the target type it casts to, so
            // passing a WebPageDraftSummary here throws with that type named in the message.
            return (o as Veldetro.Core.WebPages.Editing.WebPageEditorDetail ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageEditorDetail", o.GetType()))).EventProperties;
        }
    }
}
