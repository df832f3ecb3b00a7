/*
 * Property descriptors let generic code read and write the members of a WebPageVideo through
 * untyped object values, without compile-time knowledge of the type. Each class hands the
 * ZPropertyDescriptor base one member's name, its camelCase form, its CLR type and a default
 * value. The base also gets an empty string set, a null IApiAuthorize and a flag. Each class then
 * overrides GetValue, which downcasts the object and reads that member. Settable descriptors also
 * override SetValue, which converts the incoming value in one of three ways:
 * ZTypeDescriptor.RequireReference, a bare as-cast, or unboxing with null mapped to the type's
 * default. Every descriptor without a setter is marked ignored for both input and output, and
 * Context is the only one that is both ignored and settable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Of the writable descriptors in this file, only Id and Context are also marked inherited.
    /// </summary>
    public class WebPageVideoObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The base arguments, in order, are the type map, the member name, its camelCase form, the
        /// CLR type, a default value, an empty string set, a null IApiAuthorize and a flag. Every
        /// descriptor in this file follows the same pattern and differs only in these values and in
        /// the flags set in the body.
        /// </summary>
        public WebPageVideoObjectDescriptor_Id_Property(IZTypeMap typeMap)
            : base(typeMap, "Id", "id", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
            IsInherited = true;
        }


        /// <summary>
        /// The as-cast turns an object of any other type into null, and the throw expression then
        /// raises NullReferenceException whose message names the actual runtime type. A null o
        /// fails earlier, inside o.GetType(), and never produces that message.
        /// </summary>
        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.Id;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            // RequireReference is given the property name as well as the value. That string should
            // stay in step with the name passed to the base constructor so the two agree.
            x.Id = ZTypeDescriptor.RequireReference<System.String>(val, @"Id");

        }
    }

    public class WebPageVideoObjectDescriptor_Url_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_Url_Property(IZTypeMap typeMap)
            : base(typeMap, "Url", "url", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.Url;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            x.Url = ZTypeDescriptor.RequireReference<System.String>(val, @"Url");

        }
    }

    public class WebPageVideoObjectDescriptor_PosterUrl_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_PosterUrl_Property(IZTypeMap typeMap)
            : base(typeMap, "PosterUrl", "posterUrl", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.PosterUrl;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            x.PosterUrl = ZTypeDescriptor.RequireReference<System.String>(val, @"PosterUrl");

        }
    }

    public class WebPageVideoObjectDescriptor_CaptionsUrl_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike Id, Url and PosterUrl, this descriptor passes true as the last base argument, and
        /// its setter accepts null. YouTubeId and TipsJson pair the same flag with the same kind of
        /// setter.
        /// </summary>
        public WebPageVideoObjectDescriptor_CaptionsUrl_Property(IZTypeMap typeMap)
            : base(typeMap, "CaptionsUrl", "captionsUrl", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.CaptionsUrl;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            // The as-cast yields null both for a null val and for a val of any non-string type. A
            // wrongly typed input therefore clears CaptionsUrl instead of throwing.
            x.CaptionsUrl = val as System.String;

        }
    }

    public class WebPageVideoObjectDescriptor_DurationSeconds_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_DurationSeconds_Property(IZTypeMap typeMap)
            : base(typeMap, "DurationSeconds", "durationSeconds", typeof(System.Double), default(System.Double), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            // The double is boxed on return, so a caller must unbox it as double; unboxing it as
            // float or decimal throws.
            return x.DurationSeconds;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            // The cast unboxes rather than converts, so the boxed type must be exactly double. A
            // null val stores 0.0 and a boxed 90.5 stores 90.5, but a boxed int 90 throws
            // InvalidCastException.
            x.DurationSeconds = (System.Double)(val ?? default(System.Double));

        }
    }

    public class WebPageVideoObjectDescriptor_Width_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_Width_Property(IZTypeMap typeMap)
            : base(typeMap, "Width", "width", typeof(System.UInt16), default(System.UInt16), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.Width;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            // Width must arrive as a boxed UInt16. A boxed int 1920 throws InvalidCastException
            // even though the number fits, and null stores 0.
            x.Width = (System.UInt16)(val ?? default(System.UInt16));

        }
    }

    public class WebPageVideoObjectDescriptor_Height_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_Height_Property(IZTypeMap typeMap)
            : base(typeMap, "Height", "height", typeof(System.UInt16), default(System.UInt16), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.Height;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            x.Height = (System.UInt16)(val ?? default(System.UInt16));

        }
    }

    public class WebPageVideoObjectDescriptor_UploadedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The declared type is DateTime, but the default handed to the base is a null DateTime?.
        /// SetValue, in contrast, stores DateTime.MinValue when val is null.
        /// </summary>
        public WebPageVideoObjectDescriptor_UploadedAt_Property(IZTypeMap typeMap)
            : base(typeMap, "UploadedAt", "uploadedAt", typeof(System.DateTime), default(System.DateTime?), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.UploadedAt;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            x.UploadedAt = (System.DateTime)(val ?? default(System.DateTime));

        }
    }

    public class WebPageVideoObjectDescriptor_ContentHash_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_ContentHash_Property(IZTypeMap typeMap)
            : base(typeMap, "ContentHash", "contentHash", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.ContentHash;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            // ContentHash uses the same RequireReference path as Id and Url, so it does not take
            // the null-passing route used by CaptionsUrl.
            x.ContentHash = ZTypeDescriptor.RequireReference<System.String>(val, @"ContentHash");

        }
    }

    public class WebPageVideoObjectDescriptor_YouTubeId_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_YouTubeId_Property(IZTypeMap typeMap)
            : base(typeMap, "YouTubeId", "youTubeId", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.YouTubeId;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            x.YouTubeId = val as System.String;

        }
    }

    /// <summary>
    /// TipsJson is held as an opaque string; this descriptor neither parses nor checks its content,
    /// and a non-string val is stored as null.
    /// </summary>
    public class WebPageVideoObjectDescriptor_TipsJson_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_TipsJson_Property(IZTypeMap typeMap)
            : base(typeMap, "TipsJson", "tipsJson", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.TipsJson;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            x.TipsJson = val as System.String;

        }
    }

    /// <summary>
    /// IsoDuration is getter-only and excluded from input and output. Unlike KeyId and every
    /// descriptor after it, it is not marked inherited.
    /// </summary>
    public class WebPageVideoObjectDescriptor_IsoDuration_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_IsoDuration_Property(IZTypeMap typeMap)
            : base(typeMap, "IsoDuration", "isoDuration", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.IsoDuration;
        }
    }

    public class WebPageVideoObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId is the only getter-only descriptor in this file whose last base argument is true.
        /// </summary>
        public WebPageVideoObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
            : base(typeMap, "KeyId", "keyId", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.KeyId;
        }
    }

    public class WebPageVideoObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
            : base(typeMap, "ItemId", "itemId", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.ItemId;
        }
    }

    public class WebPageVideoObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.Uuid;
        }
    }

    public class WebPageVideoObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties and EventTags are both typed as Dictionary&lt;string, object&gt;. Like
        /// Log, they are read-only here, excluded from input and output, and marked inherited.
        /// </summary>
        public WebPageVideoObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<System.String, object>), default(Dictionary<System.String, object>), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.EventProperties;
        }
    }

    public class WebPageVideoObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<System.String, object>), default(Dictionary<System.String, object>), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.EventTags;
        }
    }

    public class WebPageVideoObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WebPageVideoObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), default(IZ.Core.Observability.Logging.IZLogger), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.Log;
        }
    }

    public class WebPageVideoObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context is marked ignored for input and output yet still settable. Code can therefore
        /// assign it through this descriptor even though it stays out of both directions.
        /// </summary>
        public WebPageVideoObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext), default(IZContext), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            return x.Context;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.WebPages.Videos.WebPageVideo ?? throw new NullReferenceException(string.Format("{0} is not a WebPageVideo", o.GetType()));
            // Context is a required reference like Id, so it is set through RequireReference typed
            // as IZContext rather than through an as-cast.
            x.Context = ZTypeDescriptor.RequireReference<IZContext>(val, @"Context");

        }
    }

}
