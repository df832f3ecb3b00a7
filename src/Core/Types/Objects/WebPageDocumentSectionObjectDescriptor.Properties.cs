/*
 * Maps the members of WebPageDocumentSection onto ZPropertyDescriptor subclasses, one class per
 * member, so a section typed only as object can be read through GetValue and, for most members,
 * written through SetValue. Each class hands an IZTypeMap, a Pascal-case name, a camel-case name,
 * the CLR type, a default and two further settings to the base constructor, then sets flags in its
 * own body. Every accessor first casts the target with as and throws NullReferenceException naming
 * the actual runtime type when the cast fails. The last four descriptors are marked input-ignored,
 * output-ignored and inherited. Of those four, only Context can also be written.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
    public class WebPageDocumentSectionObjectDescriptor_Classes_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The string-member shape: a null default, an empty string set and true as the final
        /// argument. The ID, alt and asset descriptors below repeat these arguments exactly.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_Classes_Property(IZTypeMap typeMap) : base(typeMap, "Classes", "classes", typeof(string), null, new HashSet<string> { }, null, true)
        {
            // IsSettable is set in the body rather than passed to the base. Uuid, EventProperties,
            // EventTags and Log never set it and have no SetValue override.
            IsSettable = true;
        }

        /// <summary>
        /// The as-cast yields null for any object that is not a WebPageDocumentSection, and the ??
        /// then throws with that object's type in the message. A null o also ends in
        /// NullReferenceException, but it comes from o.GetType() while the message is being built.
        /// </summary>
        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Classes;

        /// <summary>
        /// `as string` never throws on a wrong type. For example, a boxed int 42 becomes null, so
        /// Classes is cleared rather than rejected.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Classes = val as string;
    }

    public class WebPageDocumentSectionObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Value-typed member: the default is a boxed 0u and the final argument is false, unlike
        /// the string descriptors.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(uint), 0u, new HashSet<string> { }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).FlagVal;

        /// <summary>
        /// Unboxing needs the exact boxed type. A null val becomes 0u, a boxed uint 7 stores 7, and
        /// a boxed int 7 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).FlagVal = (uint)(val ?? 0u);
    }

    public class WebPageDocumentSectionObjectDescriptor_PreviewImageFileId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same argument shape as Classes. The value is held as a plain string, with no format
        /// check here.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_PreviewImageFileId_Property(IZTypeMap typeMap) : base(typeMap, "PreviewImageFileId", "previewImageFileId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).PreviewImageFileId;

        /// <summary>
        /// A non-string val clears PreviewImageFileId instead of failing, the same as every string
        /// setter in this class set.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).PreviewImageFileId = val as string;
    }

    public class WebPageDocumentSectionObjectDescriptor_PreviewImageFileVersionId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentSectionObjectDescriptor_PreviewImageFileVersionId_Property(IZTypeMap typeMap) : base(typeMap, "PreviewImageFileVersionId", "previewImageFileVersionId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).PreviewImageFileVersionId;

        /// <summary>
        /// Wrong-typed input silently becomes null here, so a caller cannot tell a rejected value
        /// from an explicit clear.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).PreviewImageFileVersionId = val as string;
    }

    public class WebPageDocumentSectionObjectDescriptor_PreviewImageAlt_Property : ZPropertyDescriptor
    {
        public WebPageDocumentSectionObjectDescriptor_PreviewImageAlt_Property(IZTypeMap typeMap) : base(typeMap, "PreviewImageAlt", "previewImageAlt", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).PreviewImageAlt;

        /// <summary>
        /// Same silent null-on-mismatch conversion as the other string setters.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).PreviewImageAlt = val as string;
    }

    public class WebPageDocumentSectionObjectDescriptor_DiagramId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentSectionObjectDescriptor_DiagramId_Property(IZTypeMap typeMap) : base(typeMap, "DiagramId", "diagramId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).DiagramId;

        /// <summary>
        /// DiagramId is stored independently of the Diagram object descriptor further down; nothing
        /// here keeps the two in step.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).DiagramId = val as string;
    }

    public class WebPageDocumentSectionObjectDescriptor_VideoId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentSectionObjectDescriptor_VideoId_Property(IZTypeMap typeMap) : base(typeMap, "VideoId", "videoId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).VideoId;

        /// <summary>
        /// VideoId and the Video object descriptor below are written separately, with no link
        /// between them in this setter.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).VideoId = val as string;
    }

    public class WebPageDocumentSectionObjectDescriptor_VideoAssetId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentSectionObjectDescriptor_VideoAssetId_Property(IZTypeMap typeMap) : base(typeMap, "VideoAssetId", "videoAssetId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).VideoAssetId;

        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).VideoAssetId = val as string;
    }

    public class WebPageDocumentSectionObjectDescriptor_PosterAssetId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentSectionObjectDescriptor_PosterAssetId_Property(IZTypeMap typeMap) : base(typeMap, "PosterAssetId", "posterAssetId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).PosterAssetId;

        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).PosterAssetId = val as string;
    }

    public class WebPageDocumentSectionObjectDescriptor_CaptionsAssetId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentSectionObjectDescriptor_CaptionsAssetId_Property(IZTypeMap typeMap) : base(typeMap, "CaptionsAssetId", "captionsAssetId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).CaptionsAssetId;

        /// <summary>
        /// Last of the string descriptors that use the as-string setter. The list, object and
        /// context descriptors that follow convert values differently.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).CaptionsAssetId = val as string;
    }

    public class WebPageDocumentSectionObjectDescriptor_Actions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// List-typed member: the set holds one null entry instead of being empty, and the final
        /// argument is false. Diagram, Video and Product pass the same one-null set but true.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_Actions_Property(IZTypeMap typeMap) : base(typeMap, "Actions", "actions", typeof(List<WebPageDocumentAction>), null, new HashSet<string> { (string)null }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Actions;

        /// <summary>
        /// Unlike the as-casts above, conversion is handed to ZTypeDescriptor.RequireReference. It
        /// receives the literal "Actions", which must stay in step with the name passed to the base
        /// constructor.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Actions = ZTypeDescriptor.RequireReference<List<WebPageDocumentAction>>(val, "Actions");
    }

    public class WebPageDocumentSectionObjectDescriptor_Diagram_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Single object reference: the set has one null entry like Actions, but the final argument
        /// is true, as for the string members.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_Diagram_Property(IZTypeMap typeMap) : base(typeMap, "Diagram", "diagram", typeof(WebPageDocumentDiagram), null, new HashSet<string> { (string)null }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Diagram;

        /// <summary>
        /// A val that is not a WebPageDocumentDiagram becomes null and clears Diagram, with no
        /// exception.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Diagram = val as WebPageDocumentDiagram;
    }

    public class WebPageDocumentSectionObjectDescriptor_Video_Property : ZPropertyDescriptor
    {
        public WebPageDocumentSectionObjectDescriptor_Video_Property(IZTypeMap typeMap) : base(typeMap, "Video", "video", typeof(WebPageDocumentVideo), null, new HashSet<string> { (string)null }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Video;

        /// <summary>
        /// Same as-cast behaviour as Diagram: a mismatched object clears Video.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Video = val as WebPageDocumentVideo;
    }

    public class WebPageDocumentSectionObjectDescriptor_Product_Property : ZPropertyDescriptor
    {
        public WebPageDocumentSectionObjectDescriptor_Product_Property(IZTypeMap typeMap) : base(typeMap, "Product", "product", typeof(WebPageDocumentProduct), null, new HashSet<string> { (string)null }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Product;

        /// <summary>
        /// Mismatched input clears Product silently, matching Diagram and Video.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Product = val as WebPageDocumentProduct;
    }

    public class WebPageDocumentSectionObjectDescriptor_Extensions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Built with the same arguments as Actions, apart from the element type and the names.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_Extensions_Property(IZTypeMap typeMap) : base(typeMap, "Extensions", "extensions", typeof(List<WebPageDocumentExtension>), null, new HashSet<string> { (string)null }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Extensions;

        /// <summary>
        /// Goes through RequireReference with the name "Extensions", mirroring the Actions setter.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Extensions = ZTypeDescriptor.RequireReference<List<WebPageDocumentExtension>>(val, "Extensions");
    }

    public class WebPageDocumentSectionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// First of the ignored members. The flags are set, but IsSettable is not, and the class
        /// has no SetValue override, so Uuid is exposed only through GetValue.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string> { }, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Read-only access. Uuid can be read through this descriptor but not assigned.
        /// </summary>
        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Uuid;
    }

    public class WebPageDocumentSectionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Dictionary-typed with the same flags as Uuid. The dictionary reference itself is
        /// returned, not a copy made here.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string,object>), null, new HashSet<string> { }, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the section's own EventProperties reference as is.
        /// </summary>
        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).EventProperties;
    }

    public class WebPageDocumentSectionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Declared identically to EventProperties except for the names.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string,object>), null, new HashSet<string> { }, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).EventTags;
    }

    public class WebPageDocumentSectionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The logger is exposed for reading only, under the same ignored and inherited flags.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string> { }, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Log;
    }

    public class WebPageDocumentSectionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the only ignored, inherited member that is also settable.
        /// </summary>
        public WebPageDocumentSectionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string> { }, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Context;

        /// <summary>
        /// Conversion goes through RequireReference with the name "Context", as the list setters
        /// do.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentSection ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentSection")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
    }
}
