/*
 * Registers UserNotificationSettings with the IZ API type map. A type descriptor names the class
 * and its input form, and per-property descriptors read and write members on a target passed in as
 * object. UnsubscribedAt, BouncedAt and ComplainedAt are nullable, settable DateTime? properties
 * whose setters use as DateTime?, so null or a non-DateTime value stores null.
 * IsMarketingSuppressed is a bool defaulting to false, carries both ignore flags and overrides
 * only GetValue. Each of these four descriptors' accessors throws NullReferenceException naming
 * the actual type when the target is not a UserNotificationSettings.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Json;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Notifications.UserNotificationSettings.UnsubscribedAt">Veldetro.Core.Notifications.UserNotificationSettings.UnsubscribedAt</see> property on Veldetro.Core.Notifications.UserNotificationSettingss.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_UnsubscribedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Notifications.UserNotificationSettings.UnsubscribedAt">Veldetro.Core.Notifications.UserNotificationSettings's UnsubscribedAt property.</see>
        /// </summary>
        public UserNotificationSettingsObjectDescriptor_UnsubscribedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "UnsubscribedAt",
                "unsubscribedAt",
                typeof(System.DateTime?), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: true)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Notifications.UserNotificationSettings
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UnsubscribedAt;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Notifications.UserNotificationSettings
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).UnsubscribedAt = val as System.DateTime?;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Notifications.UserNotificationSettings.BouncedAt">Veldetro.Core.Notifications.UserNotificationSettings.BouncedAt</see> property on Veldetro.Core.Notifications.UserNotificationSettingss.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_BouncedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Notifications.UserNotificationSettings.BouncedAt">Veldetro.Core.Notifications.UserNotificationSettings's BouncedAt property.</see>
        /// </summary>
        public UserNotificationSettingsObjectDescriptor_BouncedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "BouncedAt",
                "bouncedAt",
                typeof(System.DateTime?), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: true)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Notifications.UserNotificationSettings
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).BouncedAt;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Notifications.UserNotificationSettings
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).BouncedAt = val as System.DateTime?;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Notifications.UserNotificationSettings.ComplainedAt">Veldetro.Core.Notifications.UserNotificationSettings.ComplainedAt</see> property on Veldetro.Core.Notifications.UserNotificationSettingss.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_ComplainedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Notifications.UserNotificationSettings.ComplainedAt">Veldetro.Core.Notifications.UserNotificationSettings's ComplainedAt property.</see>
        /// </summary>
        public UserNotificationSettingsObjectDescriptor_ComplainedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "ComplainedAt",
                "complainedAt",
                typeof(System.DateTime?), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: true)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Notifications.UserNotificationSettings
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).ComplainedAt;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Notifications.UserNotificationSettings
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).ComplainedAt = val as System.DateTime?;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Notifications.UserNotificationSettings.IsMarketingSuppressed">Veldetro.Core.Notifications.UserNotificationSettings.IsMarketingSuppressed</see> property on Veldetro.Core.Notifications.UserNotificationSettingss.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor_IsMarketingSuppressed_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Notifications.UserNotificationSettings.IsMarketingSuppressed">Veldetro.Core.Notifications.UserNotificationSettings's IsMarketingSuppressed property.</see>
        /// </summary>
        public UserNotificationSettingsObjectDescriptor_IsMarketingSuppressed_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "IsMarketingSuppressed",
                "isMarketingSuppressed",
                typeof(bool),
                false,
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Notifications.UserNotificationSettings
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserNotificationSettings")).IsMarketingSuppressed;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Notifications.UserNotificationSettings"/> type.
    /// </summary>
    public class UserNotificationSettingsObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Instantiates the descriptor for <see cref="Veldetro.Core.Notifications.UserNotificationSettings"/> type.
        /// </summary>
        public UserNotificationSettingsObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "UserNotificationSettings",
                "UserNotificationSettingsInput",
                typeof(Veldetro.Core.Notifications.UserNotificationSettings),
                isInterface: false,
                isScalar: false,
                typeCode: default)
        {
            // By this point the base constructor has already run with the type name, the input
            // name "UserNotificationSettingsInput", the CLR type and the scalar and interface
            // flags both false. Each property descriptor below is built against that same typeMap
            // and handed to LoadProperty one at a time, in the order written.
            LoadProperty(new UserNotificationSettingsObjectDescriptor_UnsubscribedAt_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_BouncedAt_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_ComplainedAt_Property(typeMap));
            // IsMarketingSuppressed is loaded the same way as the settable timestamps. Its
            // descriptor sets IsInputIgnored and IsOutputIgnored and overrides only GetValue, so a
            // write through it falls to the ZPropertyDescriptor base rather than reaching the
            // object.
            LoadProperty(new UserNotificationSettingsObjectDescriptor_IsMarketingSuppressed_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_MarketingOptInAt_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_MarketingOptInVersion_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_MarketingOptInDefault_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_IsMarketingAllowed_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_UnsubscribeToken_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_UtcHourPracticeNotify_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_UpdatedAt_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_User_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new UserNotificationSettingsObjectDescriptor_Context_Property(typeMap));
        }
    }
}
