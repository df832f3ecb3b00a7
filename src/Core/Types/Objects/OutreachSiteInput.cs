/*
 * Adapts each property of Veldetro.Core.Analytics.OutreachSiteInput to a ZPropertyDescriptor, one
 * class per property, so code holding only an object can read or write it by name. Each
 * constructor gives the base the property name, its camel-cased name, its CLR type, a default and
 * an empty set, then turns on flags. Every getter and setter first casts the target with as and
 * throws NullReferenceException naming the runtime type when it is not an OutreachSiteInput. Among
 * settable strings, those built with the trailing true argument take any value through an as-cast,
 * and the rest go through ZTypeDescriptor.RequireReference. Uuid, EventProperties, EventTags and
 * Log have only getters, while Context is flagged ignored for input and output yet still has a
 * setter.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;


namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for Url. It is built without the trailing true argument, and its setter passes
    /// through RequireReference instead of an as-cast.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Url_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Url_Property( IZTypeMap typeMap) : base( typeMap,
                "Url",
                "url",
                typeof(string),
                null,
                new HashSet<string>(){},
                null)
        {
            // IsSettable goes with the SetValue override below; the descriptors that only read,
            // further down, leave it unset and override no setter.
            IsSettable=true;
         
        }
        /// <summary>
        /// When o is null, the as-cast yields null and then o.GetType() inside the message throws,
        /// so the caller still gets a NullReferenceException, just without the type text.
        /// </summary>
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Url;
        }
        /// <summary>
        /// C# evaluates the target before val, so a wrong target throws here before
        /// RequireReference ever sees the value.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Url = ZTypeDescriptor.RequireReference<string>(val,"Url");
         
        }
    }
    /// <summary>
    /// Kind follows the same pattern as Url: no trailing true, and the setter hands both val and
    /// the literal name "Kind" to RequireReference.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Kind_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Kind_Property( IZTypeMap typeMap) : base( typeMap,
                "Kind",
                "kind",
                typeof(string),
                null,
                new HashSet<string>(){},
                null)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Kind;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Kind = ZTypeDescriptor.RequireReference<string>(val,"Kind");
         
        }
    }
    /// <summary>
    /// ContactUrl is the first descriptor here built with the extra true argument; every settable
    /// descriptor in this file that carries it uses an as-cast setter rather than RequireReference.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_ContactUrl_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_ContactUrl_Property( IZTypeMap typeMap) : base( typeMap,
                "ContactUrl",
                "contactUrl",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).ContactUrl;
        }
        /// <summary>
        /// An as string cast never throws on a mismatched type. SetValue(input, 42) stores null in
        /// ContactUrl instead of failing, and SetValue(input, null) clears it the same way.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).ContactUrl = val as string;
         
        }
    }
    /// <summary>
    /// ContactEmail repeats the ContactUrl pattern: trailing true in the constructor and a lenient
    /// as-cast setter.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_ContactEmail_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_ContactEmail_Property( IZTypeMap typeMap) : base( typeMap,
                "ContactEmail",
                "contactEmail",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).ContactEmail;
        }
        /// <summary>
        /// Any non-string val, such as a boxed number, arrives as null here, so the previous
        /// address is lost without an error.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).ContactEmail = val as string;
         
        }
    }
    /// <summary>
    /// Authority is the only value-type property in this file, which is why its default argument is
    /// 0 rather than null.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Authority_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Authority_Property( IZTypeMap typeMap) : base( typeMap,
                "Authority",
                "authority",
                typeof(int),
                0,
                new HashSet<string>(){},
                null)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Authority;
        }
        /// <summary>
        /// A null val becomes a boxed 0, so SetValue(input, null) gives Authority 0 and
        /// SetValue(input, 7) gives 7. Unboxing needs an exact int, so a boxed long such as 7L or a
        /// string such as "7" throws InvalidCastException instead of converting.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Authority = (int)(val ?? 0);
         
        }
    }
    /// <summary>
    /// Offer is built with the trailing true, like the contact fields, and so gets the lenient
    /// as-cast setter.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Offer_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Offer_Property( IZTypeMap typeMap) : base( typeMap,
                "Offer",
                "offer",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Offer;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Offer = val as string;
         
        }
    }
    /// <summary>
    /// Evaluation is built without the trailing true, unlike Risk beside it, so its setter is the
    /// RequireReference kind.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Evaluation_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Evaluation_Property( IZTypeMap typeMap) : base( typeMap,
                "Evaluation",
                "evaluation",
                typeof(string),
                null,
                new HashSet<string>(){},
                null)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Evaluation;
        }
        /// <summary>
        /// The name "Evaluation" passed alongside val is the only context RequireReference receives
        /// about which property is being set.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Evaluation = ZTypeDescriptor.RequireReference<string>(val,"Evaluation");
         
        }
    }
    /// <summary>
    /// Risk, DraftSubject and DraftBody all take the trailing true, and their setters store null
    /// for any value that is not a string.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Risk_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Risk_Property( IZTypeMap typeMap) : base( typeMap,
                "Risk",
                "risk",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Risk;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Risk = val as string;
         
        }
    }
    /// <summary>
    /// DraftSubject is an optional-style string: a mismatched value is dropped to null rather than
    /// rejected.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_DraftSubject_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_DraftSubject_Property( IZTypeMap typeMap) : base( typeMap,
                "DraftSubject",
                "draftSubject",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).DraftSubject;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).DraftSubject = val as string;
         
        }
    }
    /// <summary>
    /// DraftBody is handled the same way as DraftSubject: trailing true in the constructor and an
    /// as-cast in the setter.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_DraftBody_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_DraftBody_Property( IZTypeMap typeMap) : base( typeMap,
                "DraftBody",
                "draftBody",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).DraftBody;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).DraftBody = val as string;
         
        }
    }
    /// <summary>
    /// Uuid is flagged ignored for input and output and marked inherited. It has no IsSettable flag
    /// and no SetValue override, so this descriptor can only read it.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Uuid_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Uuid_Property( IZTypeMap typeMap) : base( typeMap,
                "Uuid",
                "uuid",
                typeof(string),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        /// <summary>
        /// Returns whatever the instance's Uuid getter yields, with no conversion.
        /// </summary>
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Uuid;
        }
    }
    /// <summary>
    /// EventProperties is typed as a string-to-object dictionary and gets the same read-only,
    /// ignored and inherited flags as Uuid.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_EventProperties_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_EventProperties_Property( IZTypeMap typeMap) : base( typeMap,
                "EventProperties",
                "eventProperties",
                typeof(Dictionary<string,object>),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).EventProperties;
        }
    }
    /// <summary>
    /// EventTags shares the dictionary type and the flag set of EventProperties, and likewise has
    /// only a getter.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_EventTags_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_EventTags_Property( IZTypeMap typeMap) : base( typeMap,
                "EventTags",
                "eventTags",
                typeof(Dictionary<string,object>),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).EventTags;
        }
    }
    /// <summary>
    /// Log is typed as IZLogger and is read-only through this descriptor, with the same ignored and
    /// inherited flags.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Log_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Log_Property( IZTypeMap typeMap) : base( typeMap,
                "Log",
                "log",
                typeof(IZ.Core.Observability.Logging.IZLogger),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Log;
        }
    }
    /// <summary>
    /// Context is the only descriptor in this file that is both ignored for input and output and
    /// settable, so it can still be written through SetValue.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Context_Property:ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Context_Property( IZTypeMap typeMap) : base( typeMap,
                "Context",
                "context",
                typeof(IZ.Core.Contexts.IZContext),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsSettable=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Context;
        }
        /// <summary>
        /// Unlike the other ignored members, Context has a setter, and that setter uses
        /// RequireReference typed to IZContext rather than an as-cast.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a OutreachSiteInput")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val,"Context");
         
        }
    }
}
