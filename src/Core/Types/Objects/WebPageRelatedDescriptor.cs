/*
 * Builds the type-map description of WebPageRelated. The object descriptor registers eighteen
 * property descriptors and three method descriptors under the name "WebPageRelated" and the input
 * name "WebPageRelatedInput". Every property descriptor casts its target to WebPageRelated with
 * as, so a null or foreign target ends in NullReferenceException. The required reference fields
 * PageId, Page, OtherId, Other, Heading and Title are set through
 * ZTypeDescriptor.RequireReference. The optional Preview, PublishedAt, PreviewImageFileId and
 * PreviewImageFile use a plain as-cast that turns unexpected values into null. ItemId,
 * CoverImagePath, About and the inherited Uuid, event, Log and Context fields are hidden from
 * input and output.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Ties the WebPageRelated CLR type to its property and method descriptors so the type map can
    /// find them from one object descriptor.
    /// </summary>
    public class WebPageRelatedObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Registers the type as a concrete object, with isInterface and isScalar both false, and
        /// gives it a separate input type name.
        /// </summary>
        public WebPageRelatedObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "WebPageRelated", inputName: "WebPageRelatedInput", type: typeof(Veldetro.Core.WebPages.WebPageRelated), isInterface: false, isScalar: false)
        {
            // Each descriptor is built with the same typeMap this object descriptor received, so
            // all of them share one map.
            LoadProperty(new WebPageRelatedObjectDescriptor_PageId_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_Page_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_OtherId_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_Other_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_Heading_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_Preview_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_PublishedAt_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_PreviewImageFileId_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_PreviewImageFile_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_CoverImagePath_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_About_Property(typeMap));
            // From here on the descriptors are the ones marked IsInherited, as opposed to ItemId,
            // CoverImagePath and About just above, which are hidden but not inherited.
            LoadProperty(new WebPageRelatedObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageRelatedObjectDescriptor_Context_Property(typeMap));

            // Method descriptors are loaded after all properties; their classes are constructed
            // with the same typeMap as the properties.
            LoadMethod(new WebPageRelatedObjectDescriptor_GetPage_Method(typeMap));
            LoadMethod(new WebPageRelatedObjectDescriptor_GetOther_Method(typeMap));
            LoadMethod(new WebPageRelatedObjectDescriptor_GetPreviewImageFile_Method(typeMap));

        }

    }

    /// <summary>
    /// A required string: isNullable is false and the default is null, so the value has to come
    /// from input or code.
    /// </summary>
    public class WebPageRelatedObjectDescriptor_PageId_Property : ZPropertyDescriptor
    {
        public WebPageRelatedObjectDescriptor_PageId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "PageId", selectionName: "pageId", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.PageId;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // The value is passed through RequireReference with the name "PageId", and its result
            // is then as-cast to string before assignment.
            obj.PageId = ZTypeDescriptor.RequireReference<System.String>(val, "PageId") as System.String;
        }
    }

    public class WebPageRelatedObjectDescriptor_Page_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A nested WebPageContent object, listed in the "Full" selection set, unlike the scalar
        /// fields, whose sets are empty.
        /// </summary>
        public WebPageRelatedObjectDescriptor_Page_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Page", selectionName: "page", type: typeof(Veldetro.Core.WebPages.WebPageContent), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>() { "Full", }, authorize: null, isNullable: false)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.Page;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // The generic argument of RequireReference is the property type, so the result is
            // assigned without a further cast.
            obj.Page = ZTypeDescriptor.RequireReference<Veldetro.Core.WebPages.WebPageContent>(val, "Page");
        }
    }

    public class WebPageRelatedObjectDescriptor_OtherId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Required string, handled the same way as PageId.
        /// </summary>
        public WebPageRelatedObjectDescriptor_OtherId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "OtherId", selectionName: "otherId", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.OtherId;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // Same RequireReference-then-as pattern as PageId, under the name "OtherId".
            obj.OtherId = ZTypeDescriptor.RequireReference<System.String>(val, "OtherId") as System.String;
        }
    }

    public class WebPageRelatedObjectDescriptor_Other_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same shape as Page: a non-nullable WebPageContent in the "Full" selection set.
        /// </summary>
        public WebPageRelatedObjectDescriptor_Other_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Other", selectionName: "other", type: typeof(Veldetro.Core.WebPages.WebPageContent), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>() { "Full", }, authorize: null, isNullable: false)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.Other;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // Mirrors the Page setter, reporting the name "Other".
            obj.Other = ZTypeDescriptor.RequireReference<Veldetro.Core.WebPages.WebPageContent>(val, "Other");
        }
    }

    public class WebPageRelatedObjectDescriptor_Heading_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Required string, not nullable, set through RequireReference like PageId.
        /// </summary>
        public WebPageRelatedObjectDescriptor_Heading_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Heading", selectionName: "heading", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.Heading;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // The name "Heading" is passed along with the value to RequireReference.
            obj.Heading = ZTypeDescriptor.RequireReference<System.String>(val, "Heading") as System.String;
        }
    }

    public class WebPageRelatedObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Required string with the same pattern as Heading.
        /// </summary>
        public WebPageRelatedObjectDescriptor_Title_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Title", selectionName: "title", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.Title;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // Same RequireReference-then-as pattern, under the name "Title".
            obj.Title = ZTypeDescriptor.RequireReference<System.String>(val, "Title") as System.String;
        }
    }

    public class WebPageRelatedObjectDescriptor_Preview_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike Heading and Title, Preview is nullable, and its setter below does not go through
        /// RequireReference.
        /// </summary>
        public WebPageRelatedObjectDescriptor_Preview_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Preview", selectionName: "preview", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.Preview;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // A plain as-cast, so null and any non-string value both store null.
            obj.Preview = val as System.String;
        }
    }

    public class WebPageRelatedObjectDescriptor_PublishedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Nullable timestamp, the same shape as PublishedAt on the published summary.
        /// </summary>
        public WebPageRelatedObjectDescriptor_PublishedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "PublishedAt", selectionName: "publishedAt", type: typeof(System.Nullable<System.DateTime>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // With no value this returns a null reference; otherwise it returns a boxed DateTime.
            return obj.PublishedAt;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // Only a boxed DateTime passes; any other type, including a date string, clears the
            // field to null.
            obj.PublishedAt = val as System.Nullable<System.DateTime>;
        }
    }

    public class WebPageRelatedObjectDescriptor_PreviewImageFileId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Optional string id, settable through a plain as-cast.
        /// </summary>
        public WebPageRelatedObjectDescriptor_PreviewImageFileId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "PreviewImageFileId", selectionName: "previewImageFileId", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.PreviewImageFileId;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // Non-string input becomes null, as for Preview.
            obj.PreviewImageFileId = val as System.String;
        }
    }

    public class WebPageRelatedObjectDescriptor_PreviewImageFile_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A nullable DataFile whose selection set holds exactly one element, null, so its Count is
        /// 1, unlike the empty sets of the scalar fields and the "Full" set of Page and Other.
        /// </summary>
        public WebPageRelatedObjectDescriptor_PreviewImageFile_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "PreviewImageFile", selectionName: "previewImageFile", type: typeof(Veldetro.Core.Files.DataFile), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>() { null }, authorize: null, isNullable: true)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.PreviewImageFile;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // An as-cast to DataFile: null, or an object of another type, leaves the property
            // null.
            obj.PreviewImageFile = val as Veldetro.Core.Files.DataFile;
        }
    }

    public class WebPageRelatedObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Hidden from input and output but, unlike Uuid, not marked inherited. Without IsSettable
        /// or a SetValue override it is read-only, and isNullable is false.
        /// </summary>
        public WebPageRelatedObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "ItemId", selectionName: "itemId", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // The only access is this getter, so ItemId can be read through the descriptor but not
            // written through it.
            return obj.ItemId;
        }
    }

    public class WebPageRelatedObjectDescriptor_CoverImagePath_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Hidden, non-inherited and read-only like ItemId, but nullable.
        /// </summary>
        public WebPageRelatedObjectDescriptor_CoverImagePath_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "CoverImagePath", selectionName: "coverImagePath", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // Returns whatever the object holds, including null, since isNullable is true.
            return obj.CoverImagePath;
        }
    }

    public class WebPageRelatedObjectDescriptor_About_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same hidden, read-only, nullable pattern as CoverImagePath.
        /// </summary>
        public WebPageRelatedObjectDescriptor_About_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "About", selectionName: "about", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // Read-only access; the descriptor offers no way to assign About.
            return obj.About;
        }
    }

    public class WebPageRelatedObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Hidden, inherited and read-only, matching the Uuid descriptor of the published summary.
        /// </summary>
        public WebPageRelatedObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Uuid", selectionName: "uuid", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // Hidden from input and output, yet still readable by code that holds the descriptor.
            return obj.Uuid;
        }
    }

    public class WebPageRelatedObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Inherited dictionary of event properties, hidden and read-only.
        /// </summary>
        public WebPageRelatedObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "EventProperties", selectionName: "eventProperties", type: typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.EventProperties;
        }
    }

    public class WebPageRelatedObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Inherited dictionary of event tags, with the same flags as EventProperties.
        /// </summary>
        public WebPageRelatedObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "EventTags", selectionName: "eventTags", type: typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.EventTags;
        }
    }

    public class WebPageRelatedObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Inherited IZLogger, hidden and read-only.
        /// </summary>
        public WebPageRelatedObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Log", selectionName: "log", type: typeof(IZ.Core.Observability.Logging.IZLogger), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.Log;
        }
    }

    public class WebPageRelatedObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The one hidden, inherited descriptor here that is settable, so the context can be
        /// replaced while staying out of input and output.
        /// </summary>
        public WebPageRelatedObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Context", selectionName: "context", type: typeof(IZ.Core.Contexts.IZContext), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            return obj.Context;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.WebPageRelated ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageRelated", o.GetType()));
            // Uses RequireReference under the name "Context", as the other Context descriptor
            // does, not a plain as-cast.
            obj.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

}
