/*
 * Describes each member of WebPageSection to the IZ type system as its own small descriptor class.
 * Property descriptors supply a getter and, where writable, a setter that cast the untyped target
 * object to WebPageSection. Method descriptors expose parameterless Query calls that forward to
 * the section's Get methods. Each descriptor receives the shared IZTypeMap and passes a PascalCase
 * name, a camelCase name, the member's type and a default to its base constructor, then sets flags
 * such as IsSettable, IsInputIgnored, IsOutputIgnored and IsInherited. Descriptors keep no fields
 * of their own; the object being read or written arrives as an argument on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Settable string descriptor for PreviewImageFileId. The string id members here
    /// (PreviewImageFileId, DiagramId, VideoId, ProductId) get an empty string set. The
    /// object-typed members next to them get a set holding one null entry.
    /// </summary>
    public class WebPageSectionObjectDescriptor_PreviewImageFileId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// After the type map come the member name, its camelCase API name, the declared type, a
        /// null default, an empty string set, no IApiAuthorize and a true flag, all handed to
        /// ZPropertyDescriptor unchanged.
        /// </summary>
        public WebPageSectionObjectDescriptor_PreviewImageFileId_Property(IZTypeMap typeMap)
          : base(typeMap, "PreviewImageFileId", "previewImageFileId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
          // Set after the base call; without it the SetValue override below would not be flagged
          // as usable.
          this.IsSettable = true;
        }

        /// <summary>
        /// The target is cast with as, so a wrong type fails with a NullReferenceException naming
        /// its runtime type, for example "Veldetro.Core.WebPages.Videos.WebPageVideo is not a
        /// WebPageSection". If o itself is null, o.GetType() inside the message throws first,
        /// giving a plain NullReferenceException without that text. Every GetValue, SetValue and
        /// Invoke in this file uses this same check.
        /// </summary>
        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PreviewImageFileId;
        }

        /// <summary>
        /// val is converted with as string, so null clears the id, and a value of any other type,
        /// such as a boxed int 7, is also stored as null instead of being rejected.
        /// </summary>
        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PreviewImageFileId = val as string;
        }
    }

    /// <summary>
    /// Object-typed counterpart holding the DataFile itself. Its string set holds a single null
    /// entry, the same set given to Diagram, Video, Product, Actions and the five method
    /// descriptors.
    /// </summary>
    public class WebPageSectionObjectDescriptor_PreviewImageFile_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_PreviewImageFile_Property(IZTypeMap typeMap)
          : base(typeMap, "PreviewImageFile", "previewImageFile", typeof (Veldetro.Core.Files.DataFile), (object) null, new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, true)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PreviewImageFile;
        }

        /// <summary>
        /// A value that is not a DataFile, including a DataFileContent, is written as null by the
        /// as cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PreviewImageFile = val as Veldetro.Core.Files.DataFile;
        }
    }

    /// <summary>
    /// Same shape as PreviewImageFileId: a settable string, with a true last argument and
    /// non-strings written as null.
    /// </summary>
    public class WebPageSectionObjectDescriptor_PreviewImageFileVersionId_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_PreviewImageFileVersionId_Property(IZTypeMap typeMap)
          : base(typeMap, "PreviewImageFileVersionId", "previewImageFileVersionId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PreviewImageFileVersionId;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PreviewImageFileVersionId = val as string;
        }
    }

    /// <summary>
    /// Settable string with the same as-cast setter, so assigning a non-string value clears the alt
    /// text.
    /// </summary>
    public class WebPageSectionObjectDescriptor_PreviewImageAlt_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_PreviewImageAlt_Property(IZTypeMap typeMap)
          : base(typeMap, "PreviewImageAlt", "previewImageAlt", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PreviewImageAlt;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PreviewImageAlt = val as string;
        }
    }

    /// <summary>
    /// Settable DataFileContent member that is also flagged IsOutputIgnored, so it can be written
    /// through SetValue while marked as left out of output. Although it is object-typed, it gets an
    /// empty string set, unlike PreviewImageFile.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Image_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Image_Property(IZTypeMap typeMap)
          : base(typeMap, "Image", "image", typeof (Veldetro.Core.Files.DataFileContent), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
          this.IsOutputIgnored = true;
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Image;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Image = val as Veldetro.Core.Files.DataFileContent;
        }
    }

    /// <summary>
    /// String id with the same descriptor shape as PreviewImageFileId.
    /// </summary>
    public class WebPageSectionObjectDescriptor_DiagramId_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_DiagramId_Property(IZTypeMap typeMap)
          : base(typeMap, "DiagramId", "diagramId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).DiagramId;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).DiagramId = val as string;
        }
    }

    /// <summary>
    /// Diagram comes from the Songs.Diagrams namespace; the setter stores null for any value that
    /// is not a Diagram.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Diagram_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Diagram_Property(IZTypeMap typeMap)
          : base(typeMap, "Diagram", "diagram", typeof (Veldetro.Core.Songs.Diagrams.Diagram), (object) null, new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, true)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Diagram;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Diagram = val as Veldetro.Core.Songs.Diagrams.Diagram;
        }
    }

    /// <summary>
    /// Settable string id, matching the other id descriptors.
    /// </summary>
    public class WebPageSectionObjectDescriptor_VideoId_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_VideoId_Property(IZTypeMap typeMap)
          : base(typeMap, "VideoId", "videoId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).VideoId;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).VideoId = val as string;
        }
    }

    /// <summary>
    /// Holds the WebPageVideo object; a value of another type is written as null.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Video_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Video_Property(IZTypeMap typeMap)
          : base(typeMap, "Video", "video", typeof (Veldetro.Core.WebPages.Videos.WebPageVideo), (object) null, new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, true)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Video;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Video = val as Veldetro.Core.WebPages.Videos.WebPageVideo;
        }
    }

    /// <summary>
    /// Settable string id, matching the other id descriptors.
    /// </summary>
    public class WebPageSectionObjectDescriptor_ProductId_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_ProductId_Property(IZTypeMap typeMap)
          : base(typeMap, "ProductId", "productId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).ProductId;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).ProductId = val as string;
        }
    }

    /// <summary>
    /// Holds the WebPageProduct object with the same null-entry string set and as-cast setter as
    /// Diagram and Video.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Product_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Product_Property(IZTypeMap typeMap)
          : base(typeMap, "Product", "product", typeof (Veldetro.Core.WebPages.Products.WebPageProduct), (object) null, new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, true)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Product;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Product = val as Veldetro.Core.WebPages.Products.WebPageProduct;
        }
    }

    /// <summary>
    /// From Flags onward, the last constructor argument is false for every property except KeyId.
    /// The preview, media and product members above pass true.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Flags_Property(IZTypeMap typeMap)
          : base(typeMap, "Flags", "flags", typeof (WebPageSectionFlags), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          // Writable but flagged IsOutputIgnored, like Image.
          this.IsOutputIgnored = true;
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Flags;
        }

        /// <summary>
        /// Null falls back to WebPageSectionFlags.None. Any other value is unboxed directly to the
        /// enum, so a boxed value of an unrelated type, such as a string, throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Flags = (WebPageSectionFlags)(val ?? (object) WebPageSectionFlags.None);
        }
    }

    /// <summary>
    /// Value-typed, so its default is the boxed 0U instead of null.
    /// </summary>
    public class WebPageSectionObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_FlagVal_Property(IZTypeMap typeMap)
          : base(typeMap, "FlagVal", "flagVal", typeof (uint), (object) 0U, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).FlagVal;
        }

        /// <summary>
        /// Null is stored as 0. A boxed long or a string throws InvalidCastException, because
        /// unboxing needs a uint.
        /// </summary>
        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).FlagVal = (uint)(val ?? (object) 0U);
        }
    }

    /// <summary>
    /// Read-only: there is no SetValue override, IsSettable is never set, and it is flagged both
    /// input- and output-ignored, so the descriptor only exposes reads.
    /// </summary>
    public class WebPageSectionObjectDescriptor_HeadingLevel_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_HeadingLevel_Property(IZTypeMap typeMap)
          : base(typeMap, "HeadingLevel", "headingLevel", typeof (uint), (object) 0U, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsInputIgnored = true;
          this.IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).HeadingLevel;
        }
    }

    /// <summary>
    /// List of WebPageAction children. Besides being settable, it records the child link through
    /// ChildPropertyName and ChildDeleteBehavior.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Actions_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Actions_Property(IZTypeMap typeMap)
          : base(typeMap, "Actions", "actions", typeof (List<WebPageAction>), (object) null, new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, false)
        {
          this.IsSettable = true;
          // Given as a bare string, so renaming that member on WebPageAction is not caught by the
          // compiler.
          this.ChildPropertyName = "Section";
          this.ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Actions;
        }

        /// <summary>
        /// The value goes through ZTypeDescriptor.RequireReference together with the member name,
        /// not a bare as cast. WebPage, PageId and Context use the same path.
        /// </summary>
        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Actions = ZTypeDescriptor.RequireReference<List<WebPageAction>>(val, "Actions");
        }
    }

    /// <summary>
    /// Object-typed, yet it gets an empty string set; its setter uses RequireReference, not as.
    /// </summary>
    public class WebPageSectionObjectDescriptor_WebPage_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_WebPage_Property(IZTypeMap typeMap)
          : base(typeMap, "WebPage", "webPage", typeof (WebPageContent), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).WebPage;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).WebPage = ZTypeDescriptor.RequireReference<WebPageContent>(val, "WebPage");
        }
    }

    /// <summary>
    /// This string id is written through RequireReference, so its write path matches WebPage rather
    /// than the other id strings above.
    /// </summary>
    public class WebPageSectionObjectDescriptor_PageId_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_PageId_Property(IZTypeMap typeMap)
          : base(typeMap, "PageId", "pageId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PageId;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).PageId = ZTypeDescriptor.RequireReference<string>(val, "PageId");
        }
    }

    /// <summary>
    /// Read-only in the same way as HeadingLevel: no setter, and flagged as both input- and
    /// output-ignored.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Markdown_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Markdown_Property(IZTypeMap typeMap)
          : base(typeMap, "Markdown", "markdown", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsInputIgnored = true;
          this.IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Markdown;
        }
    }

    /// <summary>
    /// First of the IsInherited members (KeyId, ItemId, Uuid, EventProperties, EventTags, Log,
    /// Context). All are input- and output-ignored, and all except Context are read-only. KeyId is
    /// the only one of them whose last constructor argument is true.
    /// </summary>
    public class WebPageSectionObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
          : base(typeMap, "KeyId", "keyId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
          this.IsInputIgnored = true;
          this.IsOutputIgnored = true;
          this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).KeyId;
        }
    }

    /// <summary>
    /// Inherited, read-only string; the last constructor argument is false here, unlike KeyId.
    /// </summary>
    public class WebPageSectionObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
          : base(typeMap, "ItemId", "itemId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsInputIgnored = true;
          this.IsOutputIgnored = true;
          this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).ItemId;
        }
    }

    /// <summary>
    /// Inherited, read-only string with no setter.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
          : base(typeMap, "Uuid", "uuid", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsInputIgnored = true;
          this.IsOutputIgnored = true;
          this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Uuid;
        }
    }

    /// <summary>
    /// Dictionary-typed, inherited and read-only; the dictionary is returned as held by the
    /// section.
    /// </summary>
    public class WebPageSectionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
          : base(typeMap, "EventProperties", "eventProperties", typeof (Dictionary<string, object>), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsInputIgnored = true;
          this.IsOutputIgnored = true;
          this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).EventProperties;
        }
    }

    /// <summary>
    /// Same flags and type as EventProperties, read from EventTags instead.
    /// </summary>
    public class WebPageSectionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
          : base(typeMap, "EventTags", "eventTags", typeof (Dictionary<string, object>), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsInputIgnored = true;
          this.IsOutputIgnored = true;
          this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).EventTags;
        }
    }

    /// <summary>
    /// Exposes the section's IZLogger for reading only.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Log_Property(IZTypeMap typeMap)
          : base(typeMap, "Log", "log", typeof (IZLogger), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsInputIgnored = true;
          this.IsOutputIgnored = true;
          this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Log;
        }
    }

    /// <summary>
    /// The only inherited member with a setter: IsSettable is set, and SetValue passes the
    /// IZContext through RequireReference, even though input and output are both ignored.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Context_Property(IZTypeMap typeMap)
          : base(typeMap, "Context", "context", typeof (IZContext), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
          this.IsInputIgnored = true;
          this.IsOutputIgnored = true;
          this.IsSettable = true;
          this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Context;
        }

        public override void SetValue(object o, object val)
        {
          (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Query method descriptor with an empty parameter list that returns a DataFile.
    /// </summary>
    public class WebPageSectionObjectDescriptor_GetPreviewImageFile_Method : ZMethodDescriptor
    {
        public WebPageSectionObjectDescriptor_GetPreviewImageFile_Method(IZTypeMap typeMap)
          : base(typeMap, "GetPreviewImageFile", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof (Veldetro.Core.Files.DataFile), new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, true)
        {
        }

        /// <summary>
        /// context and args are unused, so any arguments a caller passes are dropped; the result is
        /// whatever the section's GetPreviewImageFile returns.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).GetPreviewImageFile();
        }
    }

    /// <summary>
    /// Same shape as GetPreviewImageFile, returning a Diagram from GetDiagram.
    /// </summary>
    public class WebPageSectionObjectDescriptor_GetDiagram_Method : ZMethodDescriptor
    {
        public WebPageSectionObjectDescriptor_GetDiagram_Method(IZTypeMap typeMap)
          : base(typeMap, "GetDiagram", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof (Veldetro.Core.Songs.Diagrams.Diagram), new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, true)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).GetDiagram();
        }
    }

    /// <summary>
    /// Same shape, forwarding to GetProduct and typed as WebPageProduct.
    /// </summary>
    public class WebPageSectionObjectDescriptor_GetProduct_Method : ZMethodDescriptor
    {
        public WebPageSectionObjectDescriptor_GetProduct_Method(IZTypeMap typeMap)
          : base(typeMap, "GetProduct", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof (Veldetro.Core.WebPages.Products.WebPageProduct), new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, true)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).GetProduct();
        }
    }

    /// <summary>
    /// Same shape, forwarding to GetVideo and typed as WebPageVideo.
    /// </summary>
    public class WebPageSectionObjectDescriptor_GetVideo_Method : ZMethodDescriptor
    {
        public WebPageSectionObjectDescriptor_GetVideo_Method(IZTypeMap typeMap)
          : base(typeMap, "GetVideo", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof (Veldetro.Core.WebPages.Videos.WebPageVideo), new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, true)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).GetVideo();
        }
    }

    /// <summary>
    /// Declares its return type as WebPageAction[], while the Actions property is typed
    /// List&lt;WebPageAction&gt;. Unlike the other four methods, it passes false as its last
    /// constructor argument.
    /// </summary>
    public class WebPageSectionObjectDescriptor_GetActions_Method : ZMethodDescriptor
    {
        public WebPageSectionObjectDescriptor_GetActions_Method(IZTypeMap typeMap)
          : base(typeMap, "GetActions", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof (WebPageAction[]), new HashSet<string>()
          {
            null
          }, (IApiAuthorize) null, false)
        {
        }

        /// <summary>
        /// Returns what GetActions yields unchanged; nothing here converts between the array and
        /// the list.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
        {
          return (o as WebPageSection ?? throw new NullReferenceException($"{(object) o.GetType()} is not a WebPageSection")).GetActions();
        }
    }

}
