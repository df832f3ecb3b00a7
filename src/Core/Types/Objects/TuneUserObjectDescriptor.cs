/*
 * Describes the TuneUser type to the IZ type map by building one descriptor object per exposed
 * member and registering each with the base ZObjectDescriptor. The object descriptor's constructor
 * calls LoadProperty for each property descriptor and then LoadMethod for each method descriptor,
 * all built from the same IZTypeMap. Each property descriptor defined here passes the base
 * ZPropertyDescriptor a name, a camel-case field name, a CLR type, a declared default and a set of
 * string keys, sometimes with an ApiAuthorizeAttribute and a trailing true. It then sets flags
 * such as IsSettable, IsObservable or IsInputIgnored. Its GetValue and SetValue cast an untyped
 * object to TuneUser and read or write exactly one member, holding no state of their own.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Coins;
using Veldetro.Core.Meta;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;
using Veldetro.Core.Users.Instruments;
using Veldetro.Core.Users.WebCams;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Object descriptor for TuneUser; its only work is done in the constructor, which fills the
    /// base class with property and method descriptors.
    /// </summary>
    public class TuneUserObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Binds the descriptor to the TuneUser CLR type under the names "TuneUser" and
        /// "TuneUserInput"; the remaining base arguments are passed as fixed constants.
        /// </summary>
        public TuneUserObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "TuneUser", "TuneUserInput", typeof(TuneUser), false, false, (byte)0)
        {
            // Every property descriptor is created fresh here from the same typeMap, so each
            // TuneUserObjectDescriptor instance owns its own set of property objects.
            LoadProperty(new TuneUserObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Email_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Username_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_UsernameLower_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_MigratedToUser_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_MigratedToUserId_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Role_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Coins_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_LastActiveAt_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_IsEngaged_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_HasStarted_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Instruments_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_WebCams_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Installs_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_CurrentRequestInstall_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_CoinTransactions_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_LastAddressId_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_LastAddress_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_UploadedScores_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_ScoreHistories_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Favorites_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_SetLists_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_PracticePlans_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_ActivePracticePlans_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Lessons_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Skills_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_InstrumentTypes_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_UserSkillKeys_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_UserSkillChords_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_ActiveSubscriptions_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_TimeZone_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_PreferredVisualization_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Stats_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_NotificationSettings_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Onboardings_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Achievements_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new TuneUserObjectDescriptor_Context_Property(typeMap));
            // Method descriptors are registered only after all property descriptors, each built
            // from the same typeMap.
            LoadMethod(new TuneUserObjectDescriptor_GetId_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetUsername_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetUsernameLower_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetInstruments_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetWebCams_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetCoinLedger_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetUploadedScores_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetActivePracticePlans_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetLessons_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetSkills_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetActiveSubscriptions_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetNotificationSettings_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetStats_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetOnboardings_Method(typeMap));
            LoadMethod(new TuneUserObjectDescriptor_GetAchievements_Method(typeMap));
        }
    }

    /// <summary>
    /// Descriptor for Id; it is the only property shown here that sets IsInherited.
    /// </summary>
    public class TuneUserObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The key set includes null alongside "Me", "Full" and "SessionRenewal"; Username and
        /// UsernameLower pass the same four keys.
        /// </summary>
        public TuneUserObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string> { null, "Me", "Full", "SessionRenewal" })
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        /// <summary>
        /// The as-cast yields null for any object that is not a TuneUser, so the throw expression
        /// raises NullReferenceException naming the real runtime type. If o is itself null, the
        /// o.GetType() call in the message throws NullReferenceException first, so both cases
        /// surface as the same exception type. Every GetValue and SetValue below uses this same
        /// guard.
        /// </summary>
        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Id;
        /// <summary>
        /// Id is assigned through ZTypeDescriptor.RequireReference with the name "Id", whereas the
        /// properties built with a trailing true in this file assign with a plain as-cast instead.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");

    }

    public class TuneUserObjectDescriptor_Email_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The trailing true appears here and on MigratedToUser, MigratedToUserId,
        /// CurrentRequestInstall, LastAddressId and LastAddress; in this file those are exactly the
        /// setters that use an as-cast instead of RequireReference. Access is guarded by
        /// ApiAuthorizeAttribute with ZPolicy.CurrentUser and only the "Me" key is listed.
        /// </summary>
        public TuneUserObjectDescriptor_Email_Property(IZTypeMap typeMap) : base(typeMap, "Email", "email", typeof(string), null, new HashSet<string> { "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Email;
        /// <summary>
        /// Because of the as-cast, a value of any other type, such as a boxed int 5, is stored as a
        /// null Email rather than rejected.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Email = val as string;

    }

    public class TuneUserObjectDescriptor_Username_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Username is both settable and observable, like Id, but does not set IsInherited.
        /// </summary>
        public TuneUserObjectDescriptor_Username_Property(IZTypeMap typeMap) : base(typeMap, "Username", "username", typeof(string), null, new HashSet<string> { null, "Me", "Full", "SessionRenewal" })
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Username;
        /// <summary>
        /// Writes go through RequireReference with the name "Username", the same path Id uses.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Username = ZTypeDescriptor.RequireReference<string>(val, "Username");

    }

    public class TuneUserObjectDescriptor_UsernameLower_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// UsernameLower is listed under the same four keys as Username but, unlike it, is not
        /// observable.
        /// </summary>
        public TuneUserObjectDescriptor_UsernameLower_Property(IZTypeMap typeMap) : base(typeMap, "UsernameLower", "usernameLower", typeof(string), null, new HashSet<string> { null, "Me", "Full", "SessionRenewal" })
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).UsernameLower;
        /// <summary>
        /// Written independently of Username; nothing in this setter derives one value from the
        /// other.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).UsernameLower = ZTypeDescriptor.RequireReference<string>(val, "UsernameLower");

    }

    public class TuneUserObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Flags is typed as TuneUserFlag with an empty key set and a null declared default.
        /// </summary>
        public TuneUserObjectDescriptor_Flags_Property(IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(TuneUserFlag), null, new HashSet<string>())
        {
            // Ignored for both input and output, yet still settable, so it can be written through
            // SetValue without appearing in either direction of the API shape.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Flags;
        /// <summary>
        /// A null val falls back to TuneUserFlag.None before the unboxing cast; a boxed value of an
        /// unrelated type, such as a string, makes the cast throw InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Flags = (TuneUserFlag)(val ?? TuneUserFlag.None);

    }

    public class TuneUserObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Declared default is 0UL, matching the fallback the setter uses, and access requires
        /// ZPolicy.CurrentUser under the "Me" key.
        /// </summary>
        public TuneUserObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(ulong), 0UL, new HashSet<string> { "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser))
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).FlagVal;
        /// <summary>
        /// The cast unboxes, so val must be a boxed ulong: a boxed int 0 throws
        /// InvalidCastException even though its value fits, while null becomes 0UL.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).FlagVal = (ulong)(val ?? 0UL);

    }

    public class TuneUserObjectDescriptor_MigratedToUser_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Navigation to another TuneUser, with an empty key set and the trailing true that pairs
        /// with an as-cast setter.
        /// </summary>
        public TuneUserObjectDescriptor_MigratedToUser_Property(IZTypeMap typeMap) : base(typeMap, "MigratedToUser", "migratedToUser", typeof(TuneUser), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).MigratedToUser;
        /// <summary>
        /// Any value that is not a TuneUser, including null, leaves MigratedToUser null.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).MigratedToUser = val as TuneUser;

    }

    public class TuneUserObjectDescriptor_MigratedToUserId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Identifier counterpart of MigratedToUser, exposed under "Me" only and guarded by
        /// ZPolicy.CurrentUser.
        /// </summary>
        public TuneUserObjectDescriptor_MigratedToUserId_Property(IZTypeMap typeMap) : base(typeMap, "MigratedToUserId", "migratedToUserId", typeof(string), null, new HashSet<string> { "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).MigratedToUserId;
        /// <summary>
        /// This setter writes only MigratedToUserId; it does not touch MigratedToUser.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).MigratedToUserId = val as string;

    }

    public class TuneUserObjectDescriptor_Role_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The declared default passed to the base is null, yet the setter substitutes
        /// ZUserRole.Visitor, so a cleared role is stored as Visitor rather than as no role.
        /// </summary>
        public TuneUserObjectDescriptor_Role_Property(IZTypeMap typeMap) : base(typeMap, "Role", "role", typeof(ZUserRole), null, new HashSet<string> { "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser))
        {
            IsSettable = true;
            // Role is observable, like Id and Username, and visible only under "Me" with the
            // CurrentUser policy.
            IsObservable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Role;
        /// <summary>
        /// For example, SetValue(user, null) stores ZUserRole.Visitor; a boxed ZUserRole stores
        /// that role unchanged.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Role = (ZUserRole)(val ?? ZUserRole.Visitor);

    }

    public class TuneUserObjectDescriptor_Coins_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Declared default 0u matches the setter's fallback; reads are limited to "Me" with the
        /// CurrentUser policy.
        /// </summary>
        public TuneUserObjectDescriptor_Coins_Property(IZTypeMap typeMap) : base(typeMap, "Coins", "coins", typeof(uint), 0u, new HashSet<string> { "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser))
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Coins;
        /// <summary>
        /// A boxed uint 10 is stored as 10 and null becomes 0; a boxed int or long must be
        /// converted to uint by the caller, or the unboxing cast throws.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Coins = (uint)(val ?? 0u);

    }

    public class TuneUserObjectDescriptor_LastActiveAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declared default is null although the type is DateTime, so the base sees no default
        /// value while the setter still produces one.
        /// </summary>
        public TuneUserObjectDescriptor_LastActiveAt_Property(IZTypeMap typeMap) : base(typeMap, "LastActiveAt", "lastActiveAt", typeof(DateTime), null, new HashSet<string> { "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser))
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).LastActiveAt;
        /// <summary>
        /// A null val stores default(DateTime), which is DateTime.MinValue, not the current time.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).LastActiveAt = (DateTime)(val ?? default(DateTime));

    }

    public class TuneUserObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// CreatedAt has an empty key set and no authorization attribute, unlike LastActiveAt.
        /// </summary>
        public TuneUserObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), null, new HashSet<string>())
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).CreatedAt;
        /// <summary>
        /// Same null handling as LastActiveAt: null becomes DateTime.MinValue.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).CreatedAt = (DateTime)(val ?? default(DateTime));

    }

    public class TuneUserObjectDescriptor_IsEngaged_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Read-only: IsSettable is left unset and no SetValue override is given, and it is ignored
        /// for input and output.
        /// </summary>
        public TuneUserObjectDescriptor_IsEngaged_Property(IZTypeMap typeMap) : base(typeMap, "IsEngaged", "isEngaged", typeof(bool), false, new HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// The value comes straight from TuneUser.IsEngaged; this descriptor computes nothing
        /// itself.
        /// </summary>
        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).IsEngaged;

    }

    public class TuneUserObjectDescriptor_HasStarted_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Read-only in the same way as IsEngaged, with false as the declared default.
        /// </summary>
        public TuneUserObjectDescriptor_HasStarted_Property(IZTypeMap typeMap) : base(typeMap, "HasStarted", "hasStarted", typeof(bool), false, new HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).HasStarted;

    }

    public class TuneUserObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Read-only string with no SetValue override, ignored for both input and output, and with
        /// an empty key set.
        /// </summary>
        public TuneUserObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).UserId;

    }

    public class TuneUserObjectDescriptor_Instruments_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The key set pairs null with "Me", a narrower set than Id and Username use.
        /// </summary>
        public TuneUserObjectDescriptor_Instruments_Property(IZTypeMap typeMap) : base(typeMap, "Instruments", "instruments", typeof(List<UserInstrument>), null, new HashSet<string> { null, "Me" })
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Instruments;
        /// <summary>
        /// The whole list is replaced through RequireReference; nothing here merges items into the
        /// existing list.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Instruments = ZTypeDescriptor.RequireReference<List<UserInstrument>>(val, "Instruments");

    }

    public class TuneUserObjectDescriptor_WebCams_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Listed only under "Me" but, unlike Email or Coins, carries no ApiAuthorizeAttribute.
        /// </summary>
        public TuneUserObjectDescriptor_WebCams_Property(IZTypeMap typeMap) : base(typeMap, "WebCams", "webCams", typeof(List<UserWebCam>), null, new HashSet<string> { "Me" })
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).WebCams;
        /// <summary>
        /// Replaces the entire WebCams list via RequireReference, in the same way Instruments is
        /// set.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).WebCams = ZTypeDescriptor.RequireReference<List<UserWebCam>>(val, "WebCams");

    }

    public class TuneUserObjectDescriptor_Installs_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Empty key set and settable, with the list replaced wholesale through RequireReference.
        /// </summary>
        public TuneUserObjectDescriptor_Installs_Property(IZTypeMap typeMap) : base(typeMap, "Installs", "installs", typeof(List<UserInstall>), null, new HashSet<string>())
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Installs;
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Installs = ZTypeDescriptor.RequireReference<List<UserInstall>>(val, "Installs");

    }

    public class TuneUserObjectDescriptor_CurrentRequestInstall_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Single UserInstall with an empty key set and the trailing true that pairs with the
        /// as-cast setter.
        /// </summary>
        public TuneUserObjectDescriptor_CurrentRequestInstall_Property(IZTypeMap typeMap) : base(typeMap, "CurrentRequestInstall", "currentRequestInstall", typeof(UserInstall), null, new HashSet<string>(), null, true)
        {
            // Ignored for input and output yet settable, like Flags, so it is only reachable
            // through SetValue and GetValue.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).CurrentRequestInstall;
        /// <summary>
        /// Any non-UserInstall value, including null, clears CurrentRequestInstall; it is not
        /// checked against the Installs list.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).CurrentRequestInstall = val as UserInstall;

    }

    public class TuneUserObjectDescriptor_CoinTransactions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Empty key set, so the transaction list is settable here but listed under no key.
        /// </summary>
        public TuneUserObjectDescriptor_CoinTransactions_Property(IZTypeMap typeMap) : base(typeMap, "CoinTransactions", "coinTransactions", typeof(List<CoinTransaction>), null, new HashSet<string>())
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).CoinTransactions;
        /// <summary>
        /// Replaces the whole CoinTransactions list; Coins is not recalculated by this setter.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).CoinTransactions = ZTypeDescriptor.RequireReference<List<CoinTransaction>>(val, "CoinTransactions");

    }

    public class TuneUserObjectDescriptor_LastAddressId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// String identifier restricted to "Me" and the CurrentUser policy, with the trailing true
        /// and an as-cast setter.
        /// </summary>
        public TuneUserObjectDescriptor_LastAddressId_Property(IZTypeMap typeMap) : base(typeMap, "LastAddressId", "lastAddressId", typeof(string), null, new HashSet<string> { "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).LastAddressId;
        /// <summary>
        /// Only the identifier is written; LastAddress is left as it was.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).LastAddressId = val as string;

    }

    public class TuneUserObjectDescriptor_LastAddress_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// IpAddress object with an empty key set and no authorization attribute, unlike
        /// LastAddressId.
        /// </summary>
        public TuneUserObjectDescriptor_LastAddress_Property(IZTypeMap typeMap) : base(typeMap, "LastAddress", "lastAddress", typeof(IpAddress), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).LastAddress;
        /// <summary>
        /// Any value that is not an IpAddress, including null, stores null.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).LastAddress = val as IpAddress;

    }

    public class TuneUserObjectDescriptor_UploadedScores_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Listed under "Me" without an authorization attribute, like WebCams.
        /// </summary>
        public TuneUserObjectDescriptor_UploadedScores_Property(IZTypeMap typeMap) : base(typeMap, "UploadedScores", "uploadedScores", typeof(List<Score>), null, new HashSet<string> { "Me" })
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).UploadedScores;
        /// <summary>
        /// Replaces the whole UploadedScores list through RequireReference with the name
        /// "UploadedScores".
        /// </summary>
        public override void SetValue(object o, object val) => (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).UploadedScores = ZTypeDescriptor.RequireReference<List<Score>>(val, "UploadedScores");

    }
}
