/*
 * Registers UserSkillKey with the IZ API type map. The UserSkillKeyObjectDescriptor constructor
 * creates one property descriptor per member and hands each to LoadProperty. Each of those classes
 * binds a single UserSkillKey member by name, selection name and type, sets its flags in its
 * constructor, and reaches the member through an `as` cast that throws a NullReferenceException
 * naming the runtime type on a mismatch. Some descriptors mark their member observable under a
 * metric name that differs from the property name. Setters for value-typed members replace null
 * with a fixed fallback before unboxing, and read-only descriptors omit SetValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.WebSockets;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Users;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Object descriptor for UserSkillKey, registered under the output name UserSkillKey and the
    /// input name UserSkillKeyInput, as neither an interface nor a scalar.
    /// </summary>
    public class UserSkillKeyObjectDescriptor : ZObjectDescriptor
    {
        public UserSkillKeyObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, name: "UserSkillKey", inputName: "UserSkillKeyInput", type: typeof(Veldetro.Core.Skills.Levels.UserSkillKey), isInterface: false, isScalar: false, typeCode: (byte)0)
        {
            // Makes twenty-four LoadProperty calls, one per member descriptor. A descriptor class
            // that is not loaded here is not attached to this object descriptor.
            LoadProperty(new UserSkillKeyObjectDescriptor_KeySig_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_PracticeDomain_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_KeyName_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_KeySignature_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_SkillId_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_User_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_InstrumentType_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_SkillName_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_Skill_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_SkillMax_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_PracticeWeight_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_Score_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_Points_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_PlayCount_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_HoursPlayed_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_LastPlayedAt_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_DecayedAt_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new UserSkillKeyObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Exposes KeySig as a settable, non-nullable ushort with default 0. The KeySignature object
    /// form has its own descriptor below.
    /// </summary>
    public class UserSkillKeyObjectDescriptor_KeySig_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_KeySig_Property(IZTypeMap typeMap)
            : base(typeMap, name: "KeySig", selectionName: "keySig", type: typeof(ushort), defaultValue: (ushort)0, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).KeySig;
        }
        /// <summary>
        /// Null stores 0. Any other value must be a boxed ushort: a boxed int 7 throws
        /// InvalidCastException rather than being narrowed.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).KeySig = (ushort)(val ?? (ushort)0);
        }
    }

    /// <summary>
    /// PracticeDomain declares a null default, yet the setter replaces null with
    /// PracticeDomain.Performance, so the stored enum is never left unset through this path.
    /// </summary>
    public class UserSkillKeyObjectDescriptor_PracticeDomain_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_PracticeDomain_Property(IZTypeMap typeMap)
            : base(typeMap, name: "PracticeDomain", selectionName: "practiceDomain", type: typeof(Veldetro.Core.Skills.Levels.PracticeDomain), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).PracticeDomain;
        }
        /// <summary>
        /// For example, SetValue(key, null) stores Performance, while a boxed PracticeDomain value
        /// is unboxed and stored as is.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).PracticeDomain = (Veldetro.Core.Skills.Levels.PracticeDomain)(val ?? Veldetro.Core.Skills.Levels.PracticeDomain.Performance);
        }
    }

    /// <summary>
    /// KeyName is read-only and hidden from input and output, but it is observable under the metric
    /// name "key_sig", which follows KeySig rather than the property's own name.
    /// </summary>
    public class UserSkillKeyObjectDescriptor_KeyName_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_KeyName_Property(IZTypeMap typeMap)
            : base(typeMap, name: "KeyName", selectionName: "keyName", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsObservable = true;
            MetricName = "key_sig";
        }
        public override object GetValue(object o)
        {
            return ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).KeyName;
        }
    }

    /// <summary>
    /// The KeySignature object is nullable, hidden from input and output, and settable. A value of
    /// any other type stores null through `as`.
    /// </summary>
    public class UserSkillKeyObjectDescriptor_KeySignature_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_KeySignature_Property(IZTypeMap typeMap)
            : base(typeMap, name: "KeySignature", selectionName: "keySignature", type: typeof(Veldetro.Core.Songs.Scores.Signatures.KeySignature), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).KeySignature;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).KeySignature = val as Veldetro.Core.Songs.Scores.Signatures.KeySignature;
        }
    }

    /// <summary>
    /// SkillId is an inherited, non-nullable string that is hidden from input and output. With no
    /// SetValue, this descriptor only reads it.
    /// </summary>
    public class UserSkillKeyObjectDescriptor_SkillId_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_SkillId_Property(IZTypeMap typeMap)
            : base(typeMap, name: "SkillId", selectionName: "skillId", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).SkillId;
        }
    }

    /// <summary>
    /// UserId belongs to the "Full" and "Owner" selection sets, the widest list of any descriptor
    /// here. Its setter goes through RequireReference with the name "UserId" rather than an `as`
    /// cast.
    /// </summary>
    public class UserSkillKeyObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_UserId_Property(IZTypeMap typeMap)
            : base(typeMap, name: "UserId", selectionName: "userId", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string> { "Full", "Owner" }, authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).UserId;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).UserId = ZTypeDescriptor.RequireReference<string>(val, "UserId");
        }
    }

    /// <summary>
    /// User is an inherited, settable, non-nullable TuneUser with an empty selection set, unlike
    /// UserId. Its setter also uses RequireReference, with the name "User".
    /// </summary>
    public class UserSkillKeyObjectDescriptor_User_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_User_Property(IZTypeMap typeMap)
            : base(typeMap, name: "User", selectionName: "user", type: typeof(Veldetro.Core.Users.TuneUser), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).User;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).User = ZTypeDescriptor.RequireReference<Veldetro.Core.Users.TuneUser>(val, "User");
        }
    }

    /// <summary>
    /// InstrumentType belongs only to the "Full" selection set and is observable under the metric
    /// name "instrument". It is inherited and settable.
    /// </summary>
    public class UserSkillKeyObjectDescriptor_InstrumentType_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_InstrumentType_Property(IZTypeMap typeMap)
            : base(typeMap, name: "InstrumentType", selectionName: "instrumentType", type: typeof(Veldetro.Core.Songs.InstrumentType), defaultValue: null, selectionSets: new HashSet<string> { "Full" }, authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
            MetricName = "instrument";
        }
        public override object GetValue(object o)
        {
            return ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).InstrumentType;
        }
        /// <summary>
        /// Null falls back to InstrumentType.Unknown, so clearing the value reads back as Unknown
        /// rather than throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).InstrumentType = (Veldetro.Core.Songs.InstrumentType)(val ?? Veldetro.Core.Songs.InstrumentType.Unknown);
        }
    }

    /// <summary>
    /// SkillName is inherited, read-only and hidden from input and output, but observable under the
    /// metric name "skill_name". It is one of three members here given a metric name, with KeyName
    /// and InstrumentType.
    /// </summary>
    public class UserSkillKeyObjectDescriptor_SkillName_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_SkillName_Property(IZTypeMap typeMap)
            : base(typeMap, name: "SkillName", selectionName: "skillName", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            IsObservable = true;
            MetricName = "skill_name";
        }
        public override object GetValue(object o)
        {
            return ((o as UserSkillKey) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey")).SkillName;
        }
    }
}
