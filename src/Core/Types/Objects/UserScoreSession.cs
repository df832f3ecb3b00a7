/*
 * Describes each member of UserScoreSession to the IZ API type map, with the GetPracticeSession
 * query as a method descriptor and every other class covering one property. Each class gives its
 * member a C# name, a camel-case selection name and a type, sets its flags in the constructor, and
 * reads or writes the member through a direct typed cast rather than reflection. Every accessor
 * first converts the incoming object with `as`, so an object of the wrong type raises a
 * NullReferenceException that names its runtime type. A null object also ends in
 * NullReferenceException, raised while the message is built. Descriptors without a SetValue
 * override only read their member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.WebSockets;
using Veldetro.Core.Songs;
using Veldetro.Core.Lessons;
using Veldetro.Core.Users;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Gradings;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes Minutes as a non-nullable double with default 0. It is the only member in this file
    /// flagged observable as well as settable.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_Minutes_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_Minutes_Property(IZTypeMap typeMap)
            : base(typeMap, name: "Minutes", selectionName: "minutes", type: typeof(double), defaultValue: 0d, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            // This is the cast pattern every accessor shares. `as` yields null for any other type,
            // and the `??` throw turns that into an exception carrying the full runtime type name,
            // such as "Veldetro.Core.Skills.Levels.UserSkillKey is not a UserScoreSession".
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).Minutes;
        }
        /// <summary>
        /// A null value stores 0. Otherwise val is unboxed straight to double, so it must already
        /// be a boxed double: a boxed 2.5 stores 2.5, while a boxed int 3 throws
        /// InvalidCastException instead of being converted.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).Minutes = (double)(val ?? 0d);
        }
    }

    /// <summary>
    /// Exposes the numeric warm-up key signature as a non-nullable ushort with default 0. It is
    /// settable but not observable, and the KeySignature object form is handled by the next
    /// descriptor.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_WarmUpKeySig_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_WarmUpKeySig_Property(IZTypeMap typeMap)
            : base(typeMap, name: "WarmUpKeySig", selectionName: "warmUpKeySig", type: typeof(ushort), defaultValue: (ushort)0, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).WarmUpKeySig;
        }
        /// <summary>
        /// Null becomes (ushort)0. Any other value must be a boxed ushort, because unboxing a boxed
        /// int such as 5 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).WarmUpKeySig = (ushort)(val ?? (ushort)0);
        }
    }

    /// <summary>
    /// Exposes the KeySignature object form as nullable and flags it ignored for both input and
    /// output. Only WarmUpKeySig is carried through the API, while this member can still be written
    /// through SetValue.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_WarmUpKeySignature_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_WarmUpKeySignature_Property(IZTypeMap typeMap)
            : base(typeMap, name: "WarmUpKeySignature", selectionName: "warmUpKeySignature", type: typeof(Veldetro.Core.Songs.Scores.Signatures.KeySignature), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).WarmUpKeySignature;
        }
        /// <summary>
        /// Because of `as`, a value of any other type stores null rather than throwing, so a
        /// mismatched object clears the warm-up key signature.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).WarmUpKeySignature = val as Veldetro.Core.Songs.Scores.Signatures.KeySignature;
        }
    }

    /// <summary>
    /// Exposes the linked LessonChallenge object as nullable and settable. Its LessonChallengeId
    /// string has its own descriptor, and each descriptor writes only its own member.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_LessonChallenge_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_LessonChallenge_Property(IZTypeMap typeMap)
            : base(typeMap, name: "LessonChallenge", selectionName: "lessonChallenge", type: typeof(Veldetro.Core.Lessons.LessonChallenge), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: true)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).LessonChallenge;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).LessonChallenge = val as Veldetro.Core.Lessons.LessonChallenge;
        }
    }

    /// <summary>
    /// The lesson challenge id is a nullable string. A value that is not a string is stored as null
    /// because of the `as` cast.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_LessonChallengeId_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_LessonChallengeId_Property(IZTypeMap typeMap)
            : base(typeMap, name: "LessonChallengeId", selectionName: "lessonChallengeId", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: true)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).LessonChallengeId;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).LessonChallengeId = val as string;
        }
    }

    /// <summary>
    /// Exposes the exercise preparation as a nullable string that the API carries. The
    /// ExercisePreparation object below is flagged ignored instead.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_ExercisePreparationJson_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_ExercisePreparationJson_Property(IZTypeMap typeMap)
            : base(typeMap, name: "ExercisePreparationJson", selectionName: "exercisePreparationJson", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: true)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).ExercisePreparationJson;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).ExercisePreparationJson = val as string;
        }
    }

    /// <summary>
    /// Uses the same flags as WarmUpKeySignature: the member is hidden from input and output yet
    /// still settable, and a value of a non-matching type stores null.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_ExercisePreparation_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_ExercisePreparation_Property(IZTypeMap typeMap)
            : base(typeMap, name: "ExercisePreparation", selectionName: "exercisePreparation", type: typeof(Veldetro.Core.Grading.Exercises.ExercisePreparation), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).ExercisePreparation;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).ExercisePreparation = val as Veldetro.Core.Grading.Exercises.ExercisePreparation;
        }
    }

    /// <summary>
    /// CreatedAt is declared non-nullable with a null default, so the setter supplies its own
    /// fallback.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap)
            : base(typeMap, name: "CreatedAt", selectionName: "createdAt", type: typeof(DateTime), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).CreatedAt;
        }
        /// <summary>
        /// A null value stores default(DateTime) rather than failing. Any other value must be a
        /// boxed DateTime, so a string holding a formatted timestamp throws InvalidCastException at
        /// the unbox.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).CreatedAt = (DateTime)(val ?? default(DateTime));
        }
    }

    /// <summary>
    /// Unlike CreatedAt, UpdatedAt is a nullable DateTime, so null is a real stored state here.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap)
            : base(typeMap, name: "UpdatedAt", selectionName: "updatedAt", type: typeof(DateTime?), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: true)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).UpdatedAt;
        }
        /// <summary>
        /// `as DateTime?` stores null both for a null value and for anything that is not a boxed
        /// DateTime, so a wrong type raises no exception here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).UpdatedAt = val as DateTime?;
        }
    }

    /// <summary>
    /// Exposes NextGradingOptions. Its selection-set collection holds one null entry, whereas every
    /// other property descriptor in this file passes an empty set; only the GetPracticeSession
    /// method descriptor uses the same value.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_NextGradingOptions_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_NextGradingOptions_Property(IZTypeMap typeMap)
            : base(typeMap, name: "NextGradingOptions", selectionName: "nextGradingOptions", type: typeof(Veldetro.Core.Grading.Gradings.GradingOptions), defaultValue: null, selectionSets: new HashSet<string> { null }, authorize: null, isNullable: true)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).NextGradingOptions;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).NextGradingOptions = val as Veldetro.Core.Grading.Gradings.GradingOptions;
        }
    }

    /// <summary>
    /// Id is marked inherited and non-nullable. Its setter is one of two in this file, with
    /// Context, that passes the value and the property name to ZTypeDescriptor.RequireReference
    /// instead of using an `as` cast.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_Id_Property(IZTypeMap typeMap)
            : base(typeMap, name: "Id", selectionName: "id", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).Id;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    /// <summary>
    /// KeyId, like ItemId, Uuid, EventProperties, EventTags and Log below, is inherited, ignored
    /// for input and output, and has no SetValue override, so this descriptor only reads it. KeyId
    /// is the only one of these declared nullable.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
            : base(typeMap, name: "KeyId", selectionName: "keyId", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).KeyId;
        }
    }

    /// <summary>
    /// ItemId follows the KeyId pattern of an inherited, hidden, read-only member, but is declared
    /// non-nullable.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
            : base(typeMap, name: "ItemId", selectionName: "itemId", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).ItemId;
        }
    }

    /// <summary>
    /// Uuid is an inherited, hidden, read-only, non-nullable string.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, name: "Uuid", selectionName: "uuid", type: typeof(string), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties is typed as Dictionary&lt;string, object&gt;, is read-only here and is
    /// hidden from input and output. EventTags below has the same declared type and flags.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, name: "EventProperties", selectionName: "eventProperties", type: typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).EventProperties;
        }
    }

    /// <summary>
    /// EventTags is a read-only dictionary that mirrors the EventProperties descriptor in type and
    /// flags.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, name: "EventTags", selectionName: "eventTags", type: typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).EventTags;
        }
    }

    /// <summary>
    /// Exposes the session's IZLogger only for reading, and hides it from input and output.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, name: "Log", selectionName: "log", type: typeof(global::IZ.Core.Observability.Logging.IZLogger), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).Log;
        }
    }

    /// <summary>
    /// Context is the one member here that is inherited, hidden from input and output, and also
    /// settable.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public UserScoreSessionObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, name: "Context", selectionName: "context", type: typeof(global::IZ.Core.Contexts.IZContext), defaultValue: null, selectionSets: new HashSet<string>(), authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).Context;
        }
        public override void SetValue(object o, object val)
        {
            ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Describes GetPracticeSession as a Query that takes no parameters and returns a non-nullable
    /// UserPracticeSession. It shares the null selection-set entry used by NextGradingOptions.
    /// </summary>
    public class UserScoreSessionObjectDescriptor_GetPracticeSession_Method : ZMethodDescriptor
    {
        public UserScoreSessionObjectDescriptor_GetPracticeSession_Method(IZTypeMap typeMap)
            : base(typeMap, name: "GetPracticeSession", executionType: global::IZ.Core.Api.ApiExecutionType.Query, parameters: new List<ZParameterDescriptor>(), returnType: typeof(Veldetro.Core.Grading.PracticePlanning.UserPracticeSession), selectionSets: new HashSet<string> { null }, ax: null, nullable: false)
        {
        }
        /// <summary>
        /// The context argument and any args are ignored: Invoke only casts the target and calls
        /// its parameterless GetPracticeSession.
        /// </summary>
        public override object Invoke(global::IZ.Core.Contexts.IZContext context, object o, params object[] args)
        {
            return ((o as UserScoreSession) ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreSession")).GetPracticeSession();
        }
    }
}
