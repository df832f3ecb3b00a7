/*
 * Lets code that holds only an object read and write single members of a UserNotificationSettings
 * instance through ZPropertyDescriptor subclasses, one class per member. Each class passes the
 * member's Pascal-case name, its camel-case name and its CLR type to the base constructor, then
 * sets flags on itself. Every class overrides GetValue, which casts the incoming object and
 * returns the member boxed. The classes that set IsSettable also override SetValue; the others
 * only read. The setters turn an untyped value into the member type in three ways: as-casts for
 * nullable and plain string members, a null-coalescing unbox for CreatedAt, and RequireReference
 * for Id, User, UserId and Context.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Notifications;
using IZ.Core.Api.Types;
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Describes the nullable MarketingOptInAt timestamp. The default argument is null and the
    /// final argument is true, as it is for every Nullable member in this file.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_MarketingOptInAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>
        /// The flags are independent of each other: this descriptor is ignored for both input and
        /// output and is also settable. The other marketing members and UnsubscribeToken use the
        /// same three flags.
        /// </summary>
        public UserNotificationSettingsObjectDescriptor_MarketingOptInAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MarketingOptInAt", "marketingOptInAt", typeof(System.Nullable<System.DateTime>), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        /// <summary>
        /// If o is not a UserNotificationSettings, the as-cast yields null and the throw expression
        /// raises NullReferenceException with the runtime type in its message. If o itself is null,
        /// o.GetType() throws NullReferenceException while the message is being built, so callers
        /// get the same exception type either way.
        /// </summary>
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).MarketingOptInAt;
        }
        /// <summary>
        /// An as-cast to DateTime? keeps the value only when val is null or a boxed DateTime. Any
        /// other type, for example a string holding a timestamp, becomes null without an exception
        /// and clears the member.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).MarketingOptInAt = (val as System.Nullable<System.DateTime>);
        }
    }


    /// <summary>
    /// String counterpart of the member above, with the same flags and the same silent-null as-cast
    /// in SetValue.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_MarketingOptInVersion_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_MarketingOptInVersion_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MarketingOptInVersion", "marketingOptInVersion", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).MarketingOptInVersion;
        }
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).MarketingOptInVersion = (val as System.String);
        }
    }


    /// <summary>
    /// The member type is a nullable MarketingConsentRule, so the setter's as-cast yields either a
    /// boxed rule value or null.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_MarketingOptInDefault_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_MarketingOptInDefault_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MarketingOptInDefault", "marketingOptInDefault", typeof(System.Nullable<Veldetro.Core.Notifications.MarketingConsentRule>), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).MarketingOptInDefault;
        }
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).MarketingOptInDefault = (val as System.Nullable<Veldetro.Core.Notifications.MarketingConsentRule>);
        }
    }


    /// <summary>
    /// Boolean member with false as its default argument and false as its final argument. It has no
    /// IsSettable flag and no SetValue override, so this descriptor only reads it.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_IsMarketingAllowed_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_IsMarketingAllowed_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "IsMarketingAllowed", "isMarketingAllowed", typeof(System.Boolean), false, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).IsMarketingAllowed;
        }
    }


    /// <summary>
    /// Same shape as the marketing members: a nullable string, ignored on input and output, and
    /// settable through an as-cast.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_UnsubscribeToken_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_UnsubscribeToken_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UnsubscribeToken", "unsubscribeToken", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UnsubscribeToken;
        }
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UnsubscribeToken = (val as System.String);
        }
    }


    /// <summary>
    /// Unlike the members above, this one is not marked as ignored on input or output; only
    /// IsSettable is added.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_UtcHourPracticeNotify_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_UtcHourPracticeNotify_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UtcHourPracticeNotify", "utcHourPracticeNotify", typeof(System.Nullable<System.UInt32>), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UtcHourPracticeNotify;
        }
        /// <summary>
        /// An as-cast to uint? does no numeric conversion. A boxed uint 9 is stored as 9, but a
        /// boxed int 9 or a long 9 becomes null.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UtcHourPracticeNotify = (val as System.Nullable<System.UInt32>);
        }
    }


    /// <summary>
    /// Non-nullable DateTime member: the default argument is null and the final argument is false,
    /// unlike the nullable UpdatedAt below.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).CreatedAt;
        }
        /// <summary>
        /// A null val becomes default(DateTime), which is DateTime.MinValue. A boxed DateTime is
        /// unboxed directly, and a boxed value of any other type throws InvalidCastException
        /// instead of turning into null as the as-cast setters do.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).CreatedAt = (System.DateTime)(val ?? default(System.DateTime));
        }
    }


    /// <summary>
    /// Nullable counterpart of CreatedAt. Its setter uses the same as-cast as MarketingOptInAt, so
    /// a wrongly typed value clears the member.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_UpdatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_UpdatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UpdatedAt", "updatedAt", typeof(System.Nullable<System.DateTime>), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UpdatedAt;
        }
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UpdatedAt = (val as System.Nullable<System.DateTime>);
        }
    }



    
    /// <summary>
    /// This descriptor and the ones after it add IsInherited. Id, User and UserId stay visible for
    /// input and output and are settable.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).Id;
        }
        /// <summary>
        /// Conversion is handed to ZTypeDescriptor.RequireReference with the property name. The
        /// string setters above use an as-cast instead, so this path does not share their
        /// silent-null behaviour.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.String>(val, "Id");
        }
    }


    /// <summary>
    /// The member is a TuneUser reference. It is written through RequireReference in the same way
    /// as Id, with "User" passed as the name.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_User_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_User_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(Veldetro.Core.Users.TuneUser), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).User;
        }
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).User = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Users.TuneUser>(val, "User");
        }
    }


    public class UserNotificationSettingsObjectDescriptor_UserId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_UserId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UserId;
        }
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UserId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.String>(val, "UserId");
        }
    }


    /// <summary>
    /// Inherited, ignored on input and output, and not settable, so only GetValue exists. Its final
    /// argument is true, while ItemId and Uuid below pass false.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).KeyId;
        }
    }

    /// <summary>
    /// ItemId and the Uuid descriptor after it share this read-only, inherited, ignored shape and
    /// differ only in the member they read.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).ItemId;
        }
    }

    public class UserNotificationSettingsObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties and EventTags are both Dictionary&lt;string, object&gt; members exposed
    /// read-only. GetValue returns whatever the member's getter returns, and no SetValue is
    /// defined.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).EventProperties;
        }
    }

    public class UserNotificationSettingsObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).EventTags;
        }
    }


    /// <summary>
    /// The IZLogger member is exposed read-only with the same inherited, ignored flags as the event
    /// dictionaries.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).Log;
        }
    }


    /// <summary>
    /// The only inherited member here that is both ignored on input and output and settable.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserNotificationSettingsObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
IsInputIgnored = true;
IsOutputIgnored = true;
        IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).Context;
        }
        /// <summary>
        /// Like Id and User, the IZContext value goes through RequireReference instead of an
        /// as-cast.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as UserNotificationSettings ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

}
