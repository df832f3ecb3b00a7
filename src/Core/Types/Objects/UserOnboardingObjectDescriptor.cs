/*
 * Builds the descriptor for UserOnboarding. Its constructor creates one property descriptor per
 * member and adds each one with LoadProperty, all from the same type map. Each property class
 * passes names and a CLR type to ZPropertyDescriptor, marks itself settable, and overrides
 * GetValue and SetValue, which cast the object to UserOnboarding and read or write one member.
 * Setters replace a null value with a fallback: Unknown for the enum members, zero for the integer
 * counters, and null for the string members.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Engagement;
using IZ.Core.Api.Types;
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The constructor loads 25 property descriptors in a fixed sequence. Each one is newly built
    /// from the typeMap this object descriptor received.
    /// </summary>
    public class UserOnboardingObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        /// <summary>
        /// The base call receives the type name, a second name ending in Input, the CLR type, two
        /// false flags and a zero.
        /// </summary>
        public UserOnboardingObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserOnboarding", "UserOnboardingInput", typeof(Veldetro.Core.Engagement.UserOnboarding), false, false, 0) {
            LoadProperty(new UserOnboardingObjectDescriptor_Goal_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_Level_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_Device_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_Interest_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_Source_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_AnalyticsSessionId_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_PolicyVersion_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_Path_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_AttemptsMade_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_CompletedAt_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_StartedAt_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_UpdatedAt_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_PathIds_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_User_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new UserOnboardingObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// The default argument is null even though SetValue falls back to OnboardingGoal.Unknown.
    /// Level, Device, Interest and Source below follow the same pattern.
    /// </summary>
    public class UserOnboardingObjectDescriptor_Goal_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_Goal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Goal", "goal", typeof(Veldetro.Core.Engagement.OnboardingGoal), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Goal;
        }
        /// <summary>
        /// A null val becomes OnboardingGoal.Unknown, a named member and not necessarily the enum's
        /// zero. A boxed OnboardingGoal is unboxed as is.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Goal = (Veldetro.Core.Engagement.OnboardingGoal)(val ?? Veldetro.Core.Engagement.OnboardingGoal.Unknown);
        }
    }

    /// <summary>
    /// Same pattern as Goal: a null level becomes OnboardingLevel.Unknown.
    /// </summary>
    public class UserOnboardingObjectDescriptor_Level_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_Level_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Level", "level", typeof(Veldetro.Core.Engagement.OnboardingLevel), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Level;
        }
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Level = (Veldetro.Core.Engagement.OnboardingLevel)(val ?? Veldetro.Core.Engagement.OnboardingLevel.Unknown);
        }
    }

    /// <summary>
    /// Same pattern as Goal: a null device becomes OnboardingDevice.Unknown.
    /// </summary>
    public class UserOnboardingObjectDescriptor_Device_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_Device_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Device", "device", typeof(Veldetro.Core.Engagement.OnboardingDevice), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Device;
        }
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Device = (Veldetro.Core.Engagement.OnboardingDevice)(val ?? Veldetro.Core.Engagement.OnboardingDevice.Unknown);
        }
    }

    public class UserOnboardingObjectDescriptor_Interest_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_Interest_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Interest", "interest", typeof(Veldetro.Core.Engagement.OnboardingInterest), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Interest;
        }
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Interest = (Veldetro.Core.Engagement.OnboardingInterest)(val ?? Veldetro.Core.Engagement.OnboardingInterest.Unknown);
        }
    }

    /// <summary>
    /// Same pattern as Goal: a null source becomes OnboardingSource.Unknown.
    /// </summary>
    public class UserOnboardingObjectDescriptor_Source_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_Source_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Source", "source", typeof(Veldetro.Core.Engagement.OnboardingSource), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Source;
        }
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Source = (Veldetro.Core.Engagement.OnboardingSource)(val ?? Veldetro.Core.Engagement.OnboardingSource.Unknown);
        }
    }

    /// <summary>
    /// The default argument is 0L so that its boxed type matches Int64.
    /// </summary>
    public class UserOnboardingObjectDescriptor_AnalyticsSessionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_AnalyticsSessionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AnalyticsSessionId", "analyticsSessionId", typeof(System.Int64), 0L, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).AnalyticsSessionId;
        }
        /// <summary>
        /// Unboxing requires the exact type. A null val stores 0 and a boxed 42L stores 42, but a
        /// boxed int 42 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).AnalyticsSessionId = (System.Int64)(val ?? default(System.Int64));
        }
    }

    /// <summary>
    /// String member with true as its final argument. PolicyVersion and Path below share this
    /// shape.
    /// </summary>
    public class UserOnboardingObjectDescriptor_StartId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_StartId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "StartId", "startId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).StartId;
        }
        /// <summary>
        /// A non-string val, such as a boxed number, is stored as null rather than converted.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).StartId = (val as System.String);
        }
    }

    public class UserOnboardingObjectDescriptor_PolicyVersion_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_PolicyVersion_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PolicyVersion", "policyVersion", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).PolicyVersion;
        }
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).PolicyVersion = (val as System.String);
        }
    }

    public class UserOnboardingObjectDescriptor_Path_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_Path_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Path", "path", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Path;
        }
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).Path = (val as System.String);
        }
    }

    /// <summary>
    /// The default argument is the int literal 0, matching Int32, in the same way the long counter
    /// above uses 0L.
    /// </summary>
    public class UserOnboardingObjectDescriptor_AttemptsMade_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public UserOnboardingObjectDescriptor_AttemptsMade_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AttemptsMade", "attemptsMade", typeof(System.Int32), 0, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).AttemptsMade;
        }
        /// <summary>
        /// A null val stores 0, and a boxed int 3 stores 3. A boxed long 3L throws
        /// InvalidCastException, because unboxing does not convert between numeric types.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as UserOnboarding ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserOnboarding")).AttemptsMade = (System.Int32)(val ?? default(System.Int32));
        }
    }
}
