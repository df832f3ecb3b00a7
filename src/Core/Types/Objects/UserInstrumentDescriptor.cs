/*
 * Describes UserInstrument to the IZ API type system through an object descriptor whose
 * constructor registers property descriptors and four method descriptors, all built from the same
 * typeMap. Each property descriptor shown casts the target to UserInstrument, throws
 * NullReferenceException naming the wrong type, and reads or writes one property. DisplayName,
 * DeviceKey and Disambiguator pass an ApiAuthorizeAttribute for ZPolicy.CurrentUser with no roles,
 * plus the string set {"Me"}; the other properties shown pass a null authorizer. Setters for
 * ushort and enum-typed properties replace null with a fixed value, while reference setters use
 * RequireReference or `as`.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Analytics;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;
using Veldetro.Core.Users.Instruments;
using Veldetro.Core.Users.Songs;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The second name is "UserInstrumentInput", following the same name-plus-Input pattern as
    /// UserEventInput.
    /// </summary>
    public class UserInstrumentObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Thirty-two properties and then four methods are registered, each from a new descriptor
        /// that shares this typeMap. A new UserInstrument member is registered for this type only
        /// once its descriptor is loaded here.
        /// </summary>
        public UserInstrumentObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserInstrument", "UserInstrumentInput", typeof(Veldetro.Core.Users.Instruments.UserInstrument), false, false, (byte)0)
        {
            this.LoadProperty(new UserInstrumentObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_InstrumentCategory_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_DisplayName_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_DeviceKey_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Disambiguator_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Install_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_InstallId_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Index_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_AutoConnect_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Category_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_SampleRate_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_NumChannels_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Latency_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_NumPlaySessions_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Flags_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_FlagVal_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Volume_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Gain_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Synthesizer_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_SynthesizerId_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_SynthName_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_CreatedAt_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_UpdatedAt_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_UserId_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_User_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new UserInstrumentObjectDescriptor_Context_Property(typeMap));
            this.LoadMethod(new UserInstrumentObjectDescriptor_GetId_Method(typeMap));
            this.LoadMethod(new UserInstrumentObjectDescriptor_GetUserId_Method(typeMap));
            this.LoadMethod(new UserInstrumentObjectDescriptor_GetSynthesizer_Method(typeMap));
            this.LoadMethod(new UserInstrumentObjectDescriptor_GetUser_Method(typeMap));
        }
    }

    /// <summary>
    /// Id's string set holds null, "Me" and "Full", the largest set in these files. Id is both
    /// settable and inherited, and the base receives a null default.
    /// </summary>
    public class UserInstrumentObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserInstrumentObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new System.Collections.Generic.HashSet<string> { (string)null, "Me", "Full" }, (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        /// <summary>
        /// A target of the wrong type raises NullReferenceException with its full type name. For
        /// example, passing a UserInstall gives "Veldetro.Core.Users.Installs.UserInstall is not a
        /// UserInstrument". A null target throws from o.GetType() while the message is being built.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Id;
        }

        /// <summary>
        /// Goes through RequireReference&lt;string&gt; with "Id" rather than `as`, which fits its
        /// false final base argument.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    public class UserInstrumentObjectDescriptor_InstrumentCategory_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The base receives null as the default, while the setter falls back to Piano when given
        /// null.
        /// </summary>
        public UserInstrumentObjectDescriptor_InstrumentCategory_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstrumentCategory", "instrumentCategory", typeof(Veldetro.Core.Songs.InstrumentCategory), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).InstrumentCategory;
        }

        /// <summary>
        /// Null becomes InstrumentCategory.Piano, so passing null stores Piano. Any non-null value
        /// is cast directly to InstrumentCategory.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).InstrumentCategory = (Veldetro.Core.Songs.InstrumentCategory)(val ?? (object)Veldetro.Core.Songs.InstrumentCategory.Piano);
        }
    }

    public class UserInstrumentObjectDescriptor_DisplayName_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Passes an ApiAuthorizeAttribute built from ZPolicy.CurrentUser and an empty role array,
        /// together with the set {"Me"}. DeviceKey and Disambiguator pass the identical pair.
        /// </summary>
        public UserInstrumentObjectDescriptor_DisplayName_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DisplayName", "displayName", typeof(string), (object)null, new System.Collections.Generic.HashSet<string> { "Me" }, (IZ.Core.Data.Attributes.IApiAuthorize) new IZ.Core.Data.Attributes.ApiAuthorizeAttribute(ZPolicy.CurrentUser, Array.Empty<ZUserRole>()), false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).DisplayName;
        }

        /// <summary>
        /// RequireReference&lt;string&gt; receives the value and "DisplayName", unlike
        /// Disambiguator, whose null or mismatched input is turned into null by `as`.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).DisplayName = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "DisplayName");
        }
    }

    public class UserInstrumentObjectDescriptor_DeviceKey_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserInstrumentObjectDescriptor_DeviceKey_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DeviceKey", "deviceKey", typeof(string), (object)null, new System.Collections.Generic.HashSet<string> { "Me" }, (IZ.Core.Data.Attributes.IApiAuthorize) new IZ.Core.Data.Attributes.ApiAuthorizeAttribute(ZPolicy.CurrentUser, Array.Empty<ZUserRole>()), false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).DeviceKey;
        }

        /// <summary>
        /// Like DisplayName, the value is passed to RequireReference&lt;string&gt; along with the
        /// name "DeviceKey".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).DeviceKey = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "DeviceKey");
        }
    }

    public class UserInstrumentObjectDescriptor_Disambiguator_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Uses the same authorizer and {"Me"} set as DisplayName, but its final base argument is
        /// true, which fits its `as string` setter.
        /// </summary>
        public UserInstrumentObjectDescriptor_Disambiguator_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Disambiguator", "disambiguator", typeof(string), (object)null, new System.Collections.Generic.HashSet<string> { "Me" }, (IZ.Core.Data.Attributes.IApiAuthorize) new IZ.Core.Data.Attributes.ApiAuthorizeAttribute(ZPolicy.CurrentUser, Array.Empty<ZUserRole>()), true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Disambiguator;
        }

        /// <summary>
        /// Null or any non-string value is stored as null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Disambiguator = val as string;
        }
    }

    public class UserInstrumentObjectDescriptor_Install_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Holds the related UserInstall object, while InstallId below holds a string. Setting one
        /// through these descriptors does not touch the other.
        /// </summary>
        public UserInstrumentObjectDescriptor_Install_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Install", "install", typeof(Veldetro.Core.Users.Installs.UserInstall), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Install;
        }

        /// <summary>
        /// RequireReference&lt;UserInstall&gt; receives the value along with the name "Install".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Install = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<UserInstall>(val, "Install");
        }
    }

    public class UserInstrumentObjectDescriptor_InstallId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserInstrumentObjectDescriptor_InstallId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstallId", "installId", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).InstallId;
        }

        /// <summary>
        /// The string id is set independently of Install, through RequireReference&lt;string&gt;
        /// with "InstallId".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).InstallId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "InstallId");
        }
    }

    public class UserInstrumentObjectDescriptor_Index_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declared as ushort with a boxed (ushort)0 default, which matches the setter's null
        /// fallback.
        /// </summary>
        public UserInstrumentObjectDescriptor_Index_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Index", "index", typeof(ushort), (object)(ushort)0, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Index;
        }

        /// <summary>
        /// Null becomes 0. Any other value must be a boxed ushort, because unboxing needs the exact
        /// type: (ushort)3 works, while a boxed int 3 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Index = (ushort)(val ?? (object)(ushort)0);
        }
    }

    public class UserInstrumentObjectDescriptor_AutoConnect_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Ignored for both input and output, not marked settable and without a SetValue override,
        /// so this class only reads AutoConnect. The base default is a boxed false.
        /// </summary>
        public UserInstrumentObjectDescriptor_AutoConnect_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AutoConnect", "autoConnect", typeof(bool), (object)false, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).AutoConnect;
        }
    }

    public class UserInstrumentObjectDescriptor_Category_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as DeviceCategory, which is a different type from InstrumentCategory above. The
        /// base default is null.
        /// </summary>
        public UserInstrumentObjectDescriptor_Category_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Category", "category", typeof(Veldetro.Core.Users.Instruments.DeviceCategory), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Category;
        }

        /// <summary>
        /// Null becomes DeviceCategory.Microphone; a non-null value of an unrelated type throws
        /// InvalidCastException on the cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.Instruments.UserInstrument ?? throw new System.NullReferenceException(string.Format("{0} is not a UserInstrument", o.GetType()))).Category = (Veldetro.Core.Users.Instruments.DeviceCategory)(val ?? (object)Veldetro.Core.Users.Instruments.DeviceCategory.Microphone);
        }
    }
}
