/*
 * Registers WebPageDocumentVideo with the IZ type system: an object descriptor whose constructor
 * loads 17 property descriptors, each built from the same IZTypeMap. The property classes follow
 * the section descriptors' pattern: cast the target with as, throw NullReferenceException carrying
 * the runtime type on mismatch, and then read or write a single member. Strings pass through
 * as-string, value types are unboxed with a default for null, and UploadedAt is handled as a
 * nullable DateTime.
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
    public class WebPageDocumentVideoObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Passes the output name "WebPageDocumentVideo", the input name
        /// "WebPageDocumentVideoInput", the CLR type and the settings false, false and 0 to
        /// ZObjectDescriptor.
        /// </summary>
        public WebPageDocumentVideoObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageDocumentVideo", "WebPageDocumentVideoInput", typeof(Veldetro.Core.WebPages.WebPageDocumentVideo), false, false, 0)
        {
            // Each LoadProperty call takes a fresh descriptor built with the typeMap this
            // constructor received. Adding a member to the video object means adding both its
            // descriptor class and a call here.
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_VideoId_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_Url_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_PosterUrl_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_CaptionsUrl_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_DurationSeconds_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_Width_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_Height_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_UploadedAt_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_ContentHash_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_YouTubeId_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_TipsJson_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_IsHosted_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageDocumentVideoObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class WebPageDocumentVideoObjectDescriptor_VideoId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same string shape as the section descriptors: a null default, an empty set and a final
        /// true.
        /// </summary>
        public WebPageDocumentVideoObjectDescriptor_VideoId_Property(IZTypeMap typeMap) : base(typeMap, "VideoId", "videoId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).VideoId;

        /// <summary>
        /// A non-string val becomes null and clears VideoId rather than throwing.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).VideoId = val as string;
    }

    public class WebPageDocumentVideoObjectDescriptor_Url_Property : ZPropertyDescriptor
    {
        public WebPageDocumentVideoObjectDescriptor_Url_Property(IZTypeMap typeMap) : base(typeMap, "Url", "url", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).Url;

        /// <summary>
        /// Url is stored as given. A wrong-typed value clears it.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).Url = val as string;
    }

    public class WebPageDocumentVideoObjectDescriptor_PosterUrl_Property : ZPropertyDescriptor
    {
        public WebPageDocumentVideoObjectDescriptor_PosterUrl_Property(IZTypeMap typeMap) : base(typeMap, "PosterUrl", "posterUrl", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).PosterUrl;

        public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).PosterUrl = val as string;
    }

    public class WebPageDocumentVideoObjectDescriptor_CaptionsUrl_Property : ZPropertyDescriptor
    {
        public WebPageDocumentVideoObjectDescriptor_CaptionsUrl_Property(IZTypeMap typeMap) : base(typeMap, "CaptionsUrl", "captionsUrl", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).CaptionsUrl;

        public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).CaptionsUrl = val as string;
    }

    public class WebPageDocumentVideoObjectDescriptor_DurationSeconds_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Numeric member: the default is a boxed 0d and the final argument is false.
        /// </summary>
        public WebPageDocumentVideoObjectDescriptor_DurationSeconds_Property(IZTypeMap typeMap) : base(typeMap, "DurationSeconds", "durationSeconds", typeof(double), 0d, new HashSet<string> { }, null, false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// Returns a boxed double, which SetValue can unbox again unchanged.
        /// </summary>
        public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).DurationSeconds;

        /// <summary>
        /// Unboxing requires a boxed double. A null val becomes 0, a boxed 12.5 stores 12.5, and a
        /// boxed float 12.5f or int 12 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).DurationSeconds = (double)(val ?? 0d);
    }

    public class WebPageDocumentVideoObjectDescriptor_Width_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ushort limits the value to 0–65535. The default is a boxed (ushort)0.
        /// </summary>
        public WebPageDocumentVideoObjectDescriptor_Width_Property(IZTypeMap typeMap) : base(typeMap, "Width", "width", typeof(ushort), (ushort)0, new HashSet<string> { }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).Width;

        /// <summary>
        /// Only a boxed ushort is accepted: a boxed ushort 1920 stores 1920, a boxed int 1920
        /// throws InvalidCastException, and a null val sets 0.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).Width = (ushort)(val ?? (ushort)0);
    }

    public class WebPageDocumentVideoObjectDescriptor_Height_Property : ZPropertyDescriptor
    {
        public WebPageDocumentVideoObjectDescriptor_Height_Property(IZTypeMap typeMap) : base(typeMap, "Height", "height", typeof(ushort), (ushort)0, new HashSet<string> { }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).Height;

        /// <summary>
        /// Same unboxing rule as Width. A null val gives 0 and any boxed type other than ushort
        /// throws.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).Height = (ushort)(val ?? (ushort)0);
    }

    public class WebPageDocumentVideoObjectDescriptor_UploadedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Nullable date: no default value and a final true, matching the reference-like members
        /// rather than the numeric ones.
        /// </summary>
        public WebPageDocumentVideoObjectDescriptor_UploadedAt_Property(IZTypeMap typeMap) : base(typeMap, "UploadedAt", "uploadedAt", typeof(DateTime?), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        /// <summary>
        /// Boxing a DateTime? gives null when it has no value, and otherwise a boxed DateTime, so
        /// callers never see a boxed Nullable.
        /// </summary>
        public override object GetValue(object o) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).UploadedAt;

        /// <summary>
        /// A boxed DateTime converts to a DateTime? holding that value. A null val or any other
        /// type, such as a date string, leaves UploadedAt without a value.
        /// </summary>
        public override void SetValue(object o, object val) => (o as WebPageDocumentVideo ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageDocumentVideo")).UploadedAt = val as DateTime?;
    }
}
