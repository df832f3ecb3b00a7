/*
 * Describes every exposed member of TuneSession to the type map, so callers can read, write and
 * invoke members by name without touching the class directly. The object descriptor's constructor
 * creates one property descriptor per member and one method descriptor, and attaches each to
 * itself. Each descriptor passes its base the member name, a camel-cased API name, the CLR type, a
 * set of string labels, an optional authorization attribute and a boolean flag. Object-initializer
 * flags then mark which members are excluded from input or output, settable, inherited or
 * observable. Every accessor casts its target with `as` and throws NullReferenceException naming
 * the runtime type when the target is not a TuneSession.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Api;
using Veldetro.Core.Auth;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for <see cref="TuneSession"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor : ZObjectDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "TuneSession", "TuneSessionInput", typeof(TuneSession), false, false, 0)
        {
            // A descriptor class declared below is attached to this object descriptor only through
            // a LoadProperty or LoadMethod call in this block, so adding a member takes both
            // steps. The calls follow the order in which the classes are declared.
            // DownloadSignupReceiptId carries the labels null and "SessionRenewal" plus a
            // CurrentUser authorization attribute. It is ignored on input but not on output, and
            // its setter uses `as`, so a non-string value is stored as null rather than rejected.
            LoadProperty(new TuneSessionObjectDescriptor_DownloadSignupReceiptId_Property(typeMap));
            // Id is settable and marked inherited. Its setter goes through RequireReference
            // instead of an `as` cast, the same path used by Token, UserId, User and Context. It
            // carries an empty label set and no authorization attribute.
            LoadProperty(new TuneSessionObjectDescriptor_Id_Property(typeMap));
            // The Install setter casts with `as UserInstall`, so null or a value of any other type
            // leaves the property null with no exception. Like the other `as`-based setters, its
            // final constructor flag is true.
            LoadProperty(new TuneSessionObjectDescriptor_Install_Property(typeMap));
            // InstallId is described separately from Install, and neither descriptor's setter
            // touches the other member. Keeping the two consistent is left to TuneSession or its
            // callers, not to this descriptor.
            LoadProperty(new TuneSessionObjectDescriptor_InstallId_Property(typeMap));
            // Token shares the CurrentUser authorization attribute with RefreshToken but, unlike
            // it, is not input-ignored. Its setter uses RequireReference rather than `as`, and its
            // final flag is false.
            LoadProperty(new TuneSessionObjectDescriptor_Token_Property(typeMap));
            // RefreshToken's label set holds only "SessionRenewal" with no null entry, while
            // DownloadSignupReceiptId's set holds both. Its setter uses `as`, so a non-string
            // becomes null.
            LoadProperty(new TuneSessionObjectDescriptor_RefreshToken_Property(typeMap));
            // The setter uses `as DateTime?`: a boxed DateTime is stored as is, while null or a
            // boxed value of another type, such as a string, becomes null without throwing. It
            // shares the "SessionRenewal" label and CurrentUser attribute with RefreshToken.
            LoadProperty(new TuneSessionObjectDescriptor_AccessTokenExpiresAt_Property(typeMap));
            // IZUser is read-only here: there is no SetValue override, no IsSettable flag, and it
            // is excluded from both input and output. GetValue returns whatever TuneSession.IZUser
            // yields.
            LoadProperty(new TuneSessionObjectDescriptor_IZUser_Property(typeMap));
            // RecommendedVersion has no label, no authorization attribute and an `as` setter, so a
            // value that is not a string is stored as null.
            LoadProperty(new TuneSessionObjectDescriptor_RecommendedVersion_Property(typeMap));
            // AnalyticsTrafficStatus is settable but excluded from input and output. In its
            // setter, null becomes AnalyticsTrafficStatus.Unknown before unboxing, so clearing the
            // value never throws. A boxed value of an unrelated type, such as a string, still
            // fails the unboxing cast with InvalidCastException.
            LoadProperty(new TuneSessionObjectDescriptor_AnalyticsTrafficStatus_Property(typeMap));
            // ExpiresAt is a non-nullable DateTime. The setter replaces null with
            // default(DateTime), which equals DateTime.MinValue, so setting null yields MinValue
            // rather than an exception. A boxed non-DateTime value throws InvalidCastException on
            // unboxing. This differs from DeletedAt, whose nullable type lets null clear the
            // value.
            LoadProperty(new TuneSessionObjectDescriptor_ExpiresAt_Property(typeMap));
            // DeletedAt is nullable, so setting null clears it, and the `as` cast turns a wrongly
            // typed value into null too. Its final flag is true, matching the other `as`-based
            // setters.
            LoadProperty(new TuneSessionObjectDescriptor_DeletedAt_Property(typeMap));
            // CreatedAt handles null like ExpiresAt: the setter stores default(DateTime) in place
            // of null, and a boxed value of another type throws InvalidCastException.
            LoadProperty(new TuneSessionObjectDescriptor_CreatedAt_Property(typeMap));
            // UserId is the only member in this descriptor marked IsObservable, and the only one
            // labelled "Full". Its setter uses RequireReference, and it is also marked inherited.
            LoadProperty(new TuneSessionObjectDescriptor_UserId_Property(typeMap));
            // User carries the labels null, "Me" and "SessionRenewal", the same set as the GetUser
            // method descriptor. Its setter passes the value through RequireReference typed as
            // TuneUser.
            LoadProperty(new TuneSessionObjectDescriptor_User_Property(typeMap));
            // KeyId has no setter and is excluded from input and output, yet its final flag is
            // true. It is the one member where that flag is not paired with an `as`-based setter.
            LoadProperty(new TuneSessionObjectDescriptor_KeyId_Property(typeMap));
            // ItemId is read-only, inherited and excluded from both input and output. Only
            // GetValue reaches it.
            LoadProperty(new TuneSessionObjectDescriptor_ItemId_Property(typeMap));
            // Uuid follows the same read-only, inherited, fully excluded pattern as ItemId.
            LoadProperty(new TuneSessionObjectDescriptor_Uuid_Property(typeMap));
            // EventProperties is typed Dictionary<string, object>. GetValue hands back whatever
            // reference the session's property returns, and the descriptor makes no copy of its
            // own. There is no setter.
            LoadProperty(new TuneSessionObjectDescriptor_EventProperties_Property(typeMap));
            // EventTags mirrors EventProperties: same dictionary type, read-only, inherited,
            // excluded from input and output.
            LoadProperty(new TuneSessionObjectDescriptor_EventTags_Property(typeMap));
            // The Log descriptor has the same shape as the one built for TuneEditorAccess:
            // IZLogger type, read-only, inherited, hidden from input and output.
            LoadProperty(new TuneSessionObjectDescriptor_Log_Property(typeMap));
            // Context is excluded from input and output but still settable through SetValue, which
            // routes the value through RequireReference typed as IZContext.
            LoadProperty(new TuneSessionObjectDescriptor_Context_Property(typeMap));
            // GetUser is registered as a query with an empty parameter list and a TuneUser return
            // type. Its Invoke ignores both the context argument and any args passed in, and
            // simply calls TuneSession.GetUser() on the cast target.
            LoadMethod(new TuneSessionObjectDescriptor_GetUser_Method(typeMap));
        }
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.DownloadSignupReceiptId"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_DownloadSignupReceiptId_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_DownloadSignupReceiptId_Property(IZTypeMap typeMap) : base(typeMap, "DownloadSignupReceiptId", "downloadSignupReceiptId", typeof(string), null, new HashSet<string> { null, "SessionRenewal" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), true){ IsInputIgnored = true; IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).DownloadSignupReceiptId;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).DownloadSignupReceiptId = val as System.String;
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.Id"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>(), null, false){ IsSettable = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Id;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Id = RequireReference<System.String>(val, "Id");
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.Install"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_Install_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_Install_Property(IZTypeMap typeMap) : base(typeMap, "Install", "install", typeof(UserInstall), null, new HashSet<string>(), null, true){ IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Install;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Install = val as Veldetro.Core.Users.Installs.UserInstall;
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.InstallId"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_InstallId_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_InstallId_Property(IZTypeMap typeMap) : base(typeMap, "InstallId", "installId", typeof(string), null, new HashSet<string>(), null, true){ IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).InstallId;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).InstallId = val as System.String;
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.Token"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_Token_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_Token_Property(IZTypeMap typeMap) : base(typeMap, "Token", "token", typeof(string), null, new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false){ IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Token;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Token = RequireReference<System.String>(val, "Token");
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.RefreshToken"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_RefreshToken_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_RefreshToken_Property(IZTypeMap typeMap) : base(typeMap, "RefreshToken", "refreshToken", typeof(string), null, new HashSet<string> { "SessionRenewal" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), true){ IsInputIgnored = true; IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).RefreshToken;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).RefreshToken = val as System.String;
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.AccessTokenExpiresAt"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_AccessTokenExpiresAt_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_AccessTokenExpiresAt_Property(IZTypeMap typeMap) : base(typeMap, "AccessTokenExpiresAt", "accessTokenExpiresAt", typeof(System.DateTime?), null, new HashSet<string> { "SessionRenewal" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), true){ IsInputIgnored = true; IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).AccessTokenExpiresAt;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).AccessTokenExpiresAt = val as System.DateTime?;
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.IZUser"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_IZUser_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_IZUser_Property(IZTypeMap typeMap) : base(typeMap, "IZUser", "iZUser", typeof(IZUser), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).IZUser;
  
    }

    /// <summary>
    /// Descriptor for <see cref="TuneSession.RecommendedVersion"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_RecommendedVersion_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_RecommendedVersion_Property(IZTypeMap typeMap) : base(typeMap, "RecommendedVersion", "recommendedVersion", typeof(string), null, new HashSet<string>(), null, true){ IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).RecommendedVersion;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).RecommendedVersion = val as System.String;
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.AnalyticsTrafficStatus"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_AnalyticsTrafficStatus_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_AnalyticsTrafficStatus_Property(IZTypeMap typeMap) : base(typeMap, "AnalyticsTrafficStatus", "analyticsTrafficStatus", typeof(IZ.Core.Observability.Analytics.AnalyticsTrafficStatus), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).AnalyticsTrafficStatus;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).AnalyticsTrafficStatus = (IZ.Core.Observability.Analytics.AnalyticsTrafficStatus)(val ?? IZ.Core.Observability.Analytics.AnalyticsTrafficStatus.Unknown);
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.ExpiresAt"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_ExpiresAt_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_ExpiresAt_Property(IZTypeMap typeMap) : base(typeMap, "ExpiresAt", "expiresAt", typeof(System.DateTime), null, new HashSet<string>(), null, false){ IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).ExpiresAt;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).ExpiresAt = (System.DateTime)(val ?? default(System.DateTime));
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.DeletedAt"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_DeletedAt_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_DeletedAt_Property(IZTypeMap typeMap) : base(typeMap, "DeletedAt", "deletedAt", typeof(System.DateTime?), null, new HashSet<string>(), null, true){ IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).DeletedAt;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).DeletedAt = val as System.DateTime?;
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.CreatedAt"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), null, new HashSet<string>(), null, false){ IsSettable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).CreatedAt;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).CreatedAt = (System.DateTime)(val ?? default(System.DateTime));
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.UserId"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string> { "Full" }, null, false){ IsSettable = true; IsInherited = true; IsObservable = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).UserId;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).UserId = RequireReference<System.String>(val, "UserId");
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.User"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_User_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(TuneUser), null, new HashSet<string> { null, "Me", "SessionRenewal" }, null, false){ IsSettable = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).User;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).User = RequireReference<Veldetro.Core.Users.TuneUser>(val, "User");
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.KeyId"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>(), null, true){ IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).KeyId;
  
    }

    /// <summary>
    /// Descriptor for <see cref="TuneSession.ItemId"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).ItemId;
  
    }

    /// <summary>
    /// Descriptor for <see cref="TuneSession.Uuid"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Uuid;
  
    }

    /// <summary>
    /// Descriptor for <see cref="TuneSession.EventProperties"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).EventProperties;
  
    }

    /// <summary>
    /// Descriptor for <see cref="TuneSession.EventTags"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).EventTags;
  
    }

    /// <summary>
    /// Descriptor for <see cref="TuneSession.Log"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Log;
  
    }

    /// <summary>
    /// Descriptor for <see cref="TuneSession.Context"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false){ IsInputIgnored = true; IsOutputIgnored = true; IsSettable = true; IsInherited = true; }
        ///<inheritdoc/>
        public override object GetValue(object o) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Context;
        ///<inheritdoc/>
        public override void SetValue(object o, object val) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).Context = RequireReference<IZContext>(val, "Context");
    }
    
    /// <summary>
    /// Descriptor for <see cref="TuneSession.GetUser"/>.
    /// </summary>    
    public class TuneSessionObjectDescriptor_GetUser_Method : ZMethodDescriptor
    {
        ///<inheritdoc/>
        public TuneSessionObjectDescriptor_GetUser_Method(IZTypeMap typeMap) : base(typeMap, "GetUser", ApiExecutionType.Query, new List<ZParameterDescriptor>{}, typeof(TuneUser), new HashSet<string> { null, "Me", "SessionRenewal" }, null, false){ }
        ///<inheritdoc/>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as TuneSession ?? throw new NullReferenceException($"{o.GetType()} is not a TuneSession")).GetUser();
    }
    
}
