/*
 * Describes UserAchievement to the API type map: each nested class wraps one member with typed get
 * and set logic, one wraps the GetUser call, and UserAchievementObjectDescriptor builds one
 * instance of every one of them with the same typeMap and registers it. Every accessor casts its
 * target with as and throws NullReferenceException naming the runtime type when the cast fails; a
 * null target throws earlier, from o.GetType() while the message is built. Setters split by member
 * type: the enum and DateTime fall back to a default on null, string and object members go through
 * RequireReference, and SharedAt uses an as-cast. Setters, view sets and ignore flags vary per
 * member, so each class must be read on its own.
 */
using System.Collections.Generic;
using IZ.Core;
using System.Text.Json.Serialization;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using Veldetro.Core.Users;
using Veldetro.Core.Engagement;


#nullable enable
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8604

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Kind through SharePinImageUrl never set IsInherited, while every member from UserId onward
    /// does; Kind itself is settable, not ignored either way, and has an empty view set.
    /// </summary>
    public class UserAchievementObjectDescriptor_Kind_Property : ZPropertyDescriptor
    {
        public UserAchievementObjectDescriptor_Kind_Property(IZTypeMap typeMap) : base(typeMap, "Kind", "kind", typeof(AchievementKind), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsSettable = true;
        }
        
        public override object? GetValue(object o)
        {
            // The as-cast yields null for a target that is not a UserAchievement, and the throw
            // expression then raises NullReferenceException with that runtime type in its message;
            // the same pattern guards every accessor in this file.
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Kind;
        }
        /// <summary>
        /// A null value is replaced by AchievementKind.Unknown before the cast, so clearing Kind
        /// stores Unknown instead of failing when null is unboxed to the enum.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Kind = (AchievementKind)(val ?? AchievementKind.Unknown);
        }
        
    }
    
    /// <summary>
    /// CreatedAt is typed as a plain DateTime, so it always holds a value; SharedAt below is its
    /// nullable counterpart.
    /// </summary>
    public class UserAchievementObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        public UserAchievementObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsSettable = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).CreatedAt;
        }
        /// <summary>
        /// A null value becomes default(DateTime), zero ticks, so an absent CreatedAt reads back as
        /// the minimum DateTime instead of failing the unbox.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).CreatedAt = (System.DateTime)(val ?? default(System.DateTime));
        }
        
    }
    
    public class UserAchievementObjectDescriptor_SharedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// SharedAt is typed DateTime? and, like KeyId, passes true as the last base argument where
        /// every other member here passes false.
        /// </summary>
        public UserAchievementObjectDescriptor_SharedAt_Property(IZTypeMap typeMap) : base(typeMap, "SharedAt", "sharedAt", typeof(System.Nullable<System.DateTime>), null,
            new HashSet<string?>(),
            null,
            true)
        {
            IsSettable = true;
        }
        
        public override object? GetValue(object o)
        {
            // A null SharedAt comes back as a null object; a set one comes back boxed as a
            // DateTime, not as a boxed Nullable.
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).SharedAt;
        }
        /// <summary>
        /// The as-cast to DateTime? stores null both for a null value and for any value that is not
        /// a boxed DateTime, so this setter never throws on the value it is given.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).SharedAt = val as System.Nullable<System.DateTime>;
        }
        
    }
    
    public class UserAchievementObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Title is the only member listed in the "Me" view without "Full"; it is input-ignored yet
        /// still settable.
        /// </summary>
        public UserAchievementObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), null,
            new HashSet<string?> {"Me"},
            null,
            false)
        {
            // With IsSettable also set, SetValue stays available even though the member is flagged
            // to be ignored on input.
            IsInputIgnored = true;
            IsSettable = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Title;
        }
        /// <summary>
        /// nameof hands RequireReference the literal "Title" together with the incoming value.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Title = RequireReference<string>(val, nameof(UserAchievement.Title));
        }
        
    }
    
    public class UserAchievementObjectDescriptor_ShareText_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ShareText, ShareUrl, ShareImageUrl and SharePinImageUrl share one shape: settable,
        /// input-ignored, with a view set of null, "Full" and "Me"; HashSet&lt;string?&gt; keeps
        /// null as an ordinary member of that set.
        /// </summary>
        public UserAchievementObjectDescriptor_ShareText_Property(IZTypeMap typeMap) : base(typeMap, "ShareText", "shareText", typeof(string), null,
            new HashSet<string?> {null,"Full","Me"},
            null,
            false)
        {
            IsInputIgnored = true;
            IsSettable = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).ShareText;
        }
        /// <summary>
        /// The setter goes through RequireReference like Title's, even though the member is
        /// input-ignored.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).ShareText = RequireReference<string>(val, nameof(UserAchievement.ShareText));
        }
        
    }
    
    public class UserAchievementObjectDescriptor_ShareUrl_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same shape as ShareText; only the member name and the property read or written differ.
        /// </summary>
        public UserAchievementObjectDescriptor_ShareUrl_Property(IZTypeMap typeMap) : base(typeMap, "ShareUrl", "shareUrl", typeof(string), null,
            new HashSet<string?> {null,"Full","Me"},
            null,
            false)
        {
            IsInputIgnored = true;
            IsSettable = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).ShareUrl;
        }
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).ShareUrl = RequireReference<string>(val, nameof(UserAchievement.ShareUrl));
        }
        
    }
    
    public class UserAchievementObjectDescriptor_ShareImageUrl_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same shape as ShareText and ShareUrl, pointed at ShareImageUrl.
        /// </summary>
        public UserAchievementObjectDescriptor_ShareImageUrl_Property(IZTypeMap typeMap) : base(typeMap, "ShareImageUrl", "shareImageUrl", typeof(string), null,
            new HashSet<string?> {null,"Full","Me"},
            null,
            false)
        {
            IsInputIgnored = true;
            IsSettable = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).ShareImageUrl;
        }
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).ShareImageUrl = RequireReference<string>(val, nameof(UserAchievement.ShareImageUrl));
        }
        
    }
    
    public class UserAchievementObjectDescriptor_SharePinImageUrl_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Last of the four share members; same flags and view set as ShareText.
        /// </summary>
        public UserAchievementObjectDescriptor_SharePinImageUrl_Property(IZTypeMap typeMap) : base(typeMap, "SharePinImageUrl", "sharePinImageUrl", typeof(string), null,
            new HashSet<string?> {null,"Full","Me"},
            null,
            false)
        {
            IsInputIgnored = true;
            IsSettable = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).SharePinImageUrl;
        }
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).SharePinImageUrl = RequireReference<string>(val, nameof(UserAchievement.SharePinImageUrl));
        }
        
    }
    
    public class UserAchievementObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// UserId is the only member in this file that sets IsObservable; it is also settable,
        /// inherited and listed in the "Full" view.
        /// </summary>
        public UserAchievementObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), null,
            new HashSet<string?> {"Full"},
            null,
            false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).UserId;
        }
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).UserId = RequireReference<string>(val, nameof(UserAchievement.UserId));
        }
        
    }
    

    public class UserAchievementObjectDescriptor_User_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// User is typed TuneUser and shares UserId's "Full" view and flags, except that it does
        /// not set IsObservable.
        /// </summary>
        public UserAchievementObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(TuneUser), null,
            new HashSet<string?> {"Full"},
            null,
            false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).User;
        }
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).User = RequireReference<TuneUser>(val, nameof(UserAchievement.User));
        }
        
    }
    

    public class UserAchievementObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Id is settable and inherited with an empty view set and neither ignore flag, unlike
        /// KeyId, ItemId and Uuid below, which are ignored both ways and have no SetValue override.
        /// </summary>
        public UserAchievementObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Id;
        }
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Id = RequireReference<string>(val, nameof(UserAchievement.Id));
        }
        
    }
    

    public class UserAchievementObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId has no SetValue override, so this descriptor only reads it; it is ignored on input
        /// and output.
        /// </summary>
        public UserAchievementObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null,
            new HashSet<string?>(),
            null,
            true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).KeyId;
        }
        
    }
    

    public class UserAchievementObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ItemId is string-typed here with a null default and, like Uuid, is ignored both ways and
        /// read-only through this descriptor.
        /// </summary>
        public UserAchievementObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).ItemId;
        }
        
    }
    

    public class UserAchievementObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public UserAchievementObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Uuid;
        }
        
    }
    

    /// <summary>
    /// EventProperties and EventTags are both Dictionary&lt;string, object?&gt;, ignored both ways
    /// and read-only through their descriptors.
    /// </summary>
    public class UserAchievementObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public UserAchievementObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object?>), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// The dictionary comes back typed as object, so a caller must cast it back to
        /// Dictionary&lt;string, object?&gt; to use it.
        /// </summary>
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).EventProperties;
        }
        
    }
    

    public class UserAchievementObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Repeats the EventProperties descriptor exactly, differing only in the member name and
        /// the property read.
        /// </summary>
        public UserAchievementObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object?>), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).EventTags;
        }
        
    }
    

    public class UserAchievementObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed IZLogger, ignored on input and output, and has no setter.
        /// </summary>
        public UserAchievementObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Log;
        }
        
    }
    

    public class UserAchievementObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the only member that combines both ignore flags with IsSettable, so SetValue
        /// can assign it although the member is flagged ignored both ways.
        /// </summary>
        public UserAchievementObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Context;
        }
        public override void SetValue(object o, object? val)
        {
            (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).Context = RequireReference<IZContext>(val, nameof(UserAchievement.Context));
        }
        
    }
    

    public class UserAchievementObjectDescriptor_GetUser_Method : ZMethodDescriptor
    {
        /// <summary>
        /// GetUser is registered as a Query with an empty parameter list, a TuneUser result and the
        /// "Full" view, the same view the User property carries.
        /// </summary>
        public UserAchievementObjectDescriptor_GetUser_Method(IZTypeMap typeMap) : base(typeMap, "GetUser", ApiExecutionType.Query, new List<ZParameterDescriptor>{},
            typeof(TuneUser),
            new HashSet<string?> {"Full"},
            null,
            false)
        {
        }

        /// <summary>
        /// Invoke disregards context and args and calls GetUser on the cast target; a null o throws
        /// NullReferenceException from o.GetType() before the message is built.
        /// </summary>
        public override object? Invoke(IZContext context, object? o, params object?[]? args)
        {
            return (o as UserAchievement ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserAchievement")).GetUser();
        }
    }
    

	public class UserAchievementObjectDescriptor : ZObjectDescriptor
	{
    	/// <summary>
    	/// The output name "UserAchievement" and input name "UserAchievementInput" differ, unlike
    	/// the scalar descriptors that reuse one name; the two false flags and 0 go straight to
    	/// ZObjectDescriptor.
    	/// </summary>
    	public UserAchievementObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "UserAchievement", "UserAchievementInput",  
    	    typeof(UserAchievement),
    	    false,
    	    false,
    	    0)
    	{
            // All 18 property descriptors are created with the same typeMap and handed to
            // LoadProperty in the order the classes are declared above.
            LoadProperty(new UserAchievementObjectDescriptor_Kind_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_SharedAt_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_ShareText_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_ShareUrl_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_ShareImageUrl_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_SharePinImageUrl_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_User_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new UserAchievementObjectDescriptor_Context_Property(typeMap));
            // GetUser is the one method loaded, and it is added only after every property.
            LoadMethod(new UserAchievementObjectDescriptor_GetUser_Method(typeMap));

    	}
    }
}
