/*
 * Describes each property of DataFileVersion to the IZ type system, with one ZPropertyDescriptor
 * subclass per property, each built from the shared typeMap with its name, camel-case name, CLR
 * type and default value. GetValue casts the target to DataFileVersion and reads one property. The
 * settable descriptors also override SetValue and convert the boxed value back to the property's
 * type. Value types fall back to their default on null, MimeType, Checksum and Context pass
 * through ZTypeDescriptor.RequireReference, and Title and Caption use a plain as-cast. Every
 * descriptor here is marked inherited.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Settable string descriptor for MimeType; default(object) gives it a null default value.
    /// </summary>
    public class DataFileVersionObjectDescriptor_MimeType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DataFileVersionObjectDescriptor_MimeType_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MimeType", "mimeType", typeof(string), default(object), new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        /// <summary>
        /// The as-cast yields null for any object that is not a DataFileVersion, so the throw
        /// expression raises NullReferenceException naming that object's runtime type instead of
        /// reading MimeType. Every GetValue and SetValue in this file uses the same check.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .MimeType;
        }
    
        /// <summary>
        /// Passes the value and the name "MimeType" to
        /// ZTypeDescriptor.RequireReference&lt;string&gt; and assigns its result, rather than using
        /// the plain as-cast that Title and Caption use.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFileVersion ?? throw new NullReferenceException($"{o.GetType()} is not a DataFileVersion")).MimeType = ZTypeDescriptor.RequireReference<string>(val, "MimeType");
        }
    }

    /// <summary>
    /// Same shape as the MimeType descriptor, for Checksum: a settable string with a null default
    /// and RequireReference on write.
    /// </summary>
    public class DataFileVersionObjectDescriptor_Checksum_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DataFileVersionObjectDescriptor_Checksum_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Checksum", "checksum", typeof(string), default(object), new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .Checksum;
        }
    
        public override void SetValue(object o, object val)
        {
            (o as DataFileVersion ?? throw new NullReferenceException($"{o.GetType()} is not a DataFileVersion")).Checksum = ZTypeDescriptor.RequireReference<string>(val, "Checksum");
        }
    }

    public class DataFileVersionObjectDescriptor_Size_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The default is a boxed 0L, matching the long CLR type, whereas the string descriptors
        /// pass null.
        /// </summary>
        public DataFileVersionObjectDescriptor_Size_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Size", "size", typeof(long), 0L, new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .Size;
        }
    
        /// <summary>
        /// A null value becomes 0L; otherwise the cast unboxes, which works only for a boxed long:
        /// 5L stores 5, but a boxed int 5 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFileVersion ?? throw new NullReferenceException($"{o.GetType()} is not a DataFileVersion")).Size = (long) ((val ?? 0L));
        }
    }

    public class DataFileVersionObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as System.DateTime yet given a null default value, unlike Size, Width and Height,
        /// which each pass a boxed zero.
        /// </summary>
        public DataFileVersionObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), default(object), new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .CreatedAt;
        }
    
        /// <summary>
        /// Null becomes default(DateTime); any other value must be a boxed DateTime, or the
        /// unboxing cast throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFileVersion ?? throw new NullReferenceException($"{o.GetType()} is not a DataFileVersion")).CreatedAt = (System.DateTime) ((val ?? default(System.DateTime)));
        }
    }

    public class DataFileVersionObjectDescriptor_Title_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// A settable string like MimeType, but it passes true as the last base constructor
        /// argument, as Caption and KeyId also do.
        /// </summary>
        public DataFileVersionObjectDescriptor_Title_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), default(object), new HashSet<string>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .Title;
        }
    
        /// <summary>
        /// The as-cast never throws: null, or a non-string such as a boxed 42, both store null in
        /// Title.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFileVersion ?? throw new NullReferenceException($"{o.GetType()} is not a DataFileVersion")).Title = val as string;
        }
    }

    /// <summary>
    /// Same setup as Title, for Caption: true as the final base argument and an as-cast on write.
    /// </summary>
    public class DataFileVersionObjectDescriptor_Caption_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DataFileVersionObjectDescriptor_Caption_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Caption", "caption", typeof(string), default(object), new HashSet<string>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .Caption;
        }
    
        public override void SetValue(object o, object val)
        {
            (o as DataFileVersion ?? throw new NullReferenceException($"{o.GetType()} is not a DataFileVersion")).Caption = val as string;
        }
    }

    public class DataFileVersionObjectDescriptor_Width_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// A settable int with a boxed 0 default; Height below mirrors it.
        /// </summary>
        public DataFileVersionObjectDescriptor_Width_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Width", "width", typeof(int), 0, new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .Width;
        }
    
        /// <summary>
        /// Null becomes 0; a boxed long such as 7L would throw InvalidCastException, because only a
        /// boxed int unboxes to int.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFileVersion ?? throw new NullReferenceException($"{o.GetType()} is not a DataFileVersion")).Width = (int) ((val ?? 0));
        }
    }

    public class DataFileVersionObjectDescriptor_Height_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DataFileVersionObjectDescriptor_Height_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Height", "height", typeof(int), 0, new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .Height;
        }
    
        public override void SetValue(object o, object val)
        {
            (o as DataFileVersion ?? throw new NullReferenceException($"{o.GetType()} is not a DataFileVersion")).Height = (int) ((val ?? 0));
        }
    }

    public class DataFileVersionObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// There is no SetValue override and IsSettable is left unset, and the property is flagged
        /// as ignored on input and output. Like Title and Caption, it passes true as the last base
        /// argument.
        /// </summary>
        public DataFileVersionObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), default(object), new HashSet<string>(), null, true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .KeyId;
        }
    }

    public class DataFileVersionObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same flags as KeyId (ignored both ways, inherited, no setter) but with false as the last
        /// base argument; Uuid below has the identical form.
        /// </summary>
        public DataFileVersionObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .ItemId;
        }
    }

    public class DataFileVersionObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DataFileVersionObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .Uuid;
        }
    }

    public class DataFileVersionObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Exposes the Dictionary&lt;string, object&gt; in EventProperties through GetValue only,
        /// ignored on input and output; EventTags below follows the same pattern.
        /// </summary>
        public DataFileVersionObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .EventProperties;
        }
    }

    public class DataFileVersionObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DataFileVersionObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .EventTags;
        }
    }

    public class DataFileVersionObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Read-only descriptor for the IZLogger held in Log, flagged as ignored on input and
        /// output.
        /// </summary>
        public DataFileVersionObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .Log;
        }
    }
    
    public class DataFileVersionObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The only descriptor in this file that is flagged as ignored on both input and output and
        /// also sets IsSettable and overrides SetValue.
        /// </summary>
        public DataFileVersionObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DataFileVersion ?? throw (new NullReferenceException($"{o.GetType()} is not a DataFileVersion")))
                .Context;
        }
    
        /// <summary>
        /// Passes the value and the name "Context" to
        /// ZTypeDescriptor.RequireReference&lt;IZContext&gt; and assigns the result.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFileVersion ?? throw new NullReferenceException($"{o.GetType()} is not a DataFileVersion")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
