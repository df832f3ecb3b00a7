/*
 * Describes AttemptDigest to the API type map so that its fields can be read and written by name.
 * The object descriptor builds one property descriptor per field in its constructor and registers
 * each one through LoadProperty. Every property class passes a name, a camel-case name, a CLR type
 * and a default value to ZPropertyDescriptor, marks itself settable, and reaches the AttemptDigest
 * through an `as` cast that throws a NullReferenceException naming the type on a mismatch. The
 * setters differ by kind of type: reference types go through RequireReference, BestPassage uses a
 * plain `as`, and value types unbox with a `??` fallback to their zero value.
 */
using Veldetro.Core.Grading.Feedback;
using Veldetro.Core.Skills.Levels;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using System;

namespace Veldetro.Core.Types.Objects {
    /// <summary>
    /// Object descriptor with "AttemptDigest" as its first name and "AttemptDigestInput" as its
    /// second; it is neither an interface nor a scalar.
    /// </summary>
    public class AttemptDigestObjectDescriptor: ZObjectDescriptor {
        public AttemptDigestObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap,
            "AttemptDigest",
            "AttemptDigestInput",
            typeof(AttemptDigest),
            isInterface: false,
            isScalar: false,
            0
        ) {
            // Twenty-six property descriptors are created here, each built with the same typeMap
            // and registered through LoadProperty in the order listed.
            LoadProperty(new AttemptDigestObjectDescriptor_Facts_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_StaffTimings_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_WrongNotes_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_BestPassage_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Score_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Accuracy_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Timing_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_NotesHit_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_NoteCount_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_NotesExtra_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Minutes_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Skill_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_IsLevelUp_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_IsLevelDown_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Stars_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Focus_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_ReasonsNotLevelUp_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_VelocityMin_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_VelocityMedian_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_VelocityMax_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_LongestStreak_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new AttemptDigestObjectDescriptor_Context_Property(typeMap));
            
        }
    }

    /// <summary>
    /// Facts, StaffTimings and WrongNotes all use the type List&lt;AttemptFact&gt; with a null
    /// default. Like every property descriptor in this class, each has a directive set that holds a
    /// single null entry.
    /// </summary>
    public class AttemptDigestObjectDescriptor_Facts_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_Facts_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Facts",
            "facts",
            typeof(List<AttemptFact>), // propertyType
            null,
            new HashSet<String> { null }, // directives
            null
        ) {
            // Only IsSettable is set; unlike the AmazonProduct descriptors, no input or output
            // ignore flags are set here.
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Facts;
        }
        /// <summary>
        /// The incoming value goes through RequireReference tagged with "Facts", and the result
        /// replaces the whole list on the digest.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Facts = val.RequireReference<List<AttemptFact>>("Facts");
        }
    }

    /// <summary>
    /// Same shape as Facts, but reads and writes StaffTimings.
    /// </summary>
    public class AttemptDigestObjectDescriptor_StaffTimings_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_StaffTimings_Property(IZTypeMap typeMap) : base(
            typeMap,
            "StaffTimings",
            "staffTimings",
            typeof(List<AttemptFact>), // propertyType
            null,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).StaffTimings;
        }
        /// <summary>
        /// Assigns through RequireReference tagged "StaffTimings".
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).StaffTimings = val.RequireReference<List<AttemptFact>>("StaffTimings");
        }
    }

    /// <summary>
    /// Same shape as Facts, but reads and writes WrongNotes.
    /// </summary>
    public class AttemptDigestObjectDescriptor_WrongNotes_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_WrongNotes_Property(IZTypeMap typeMap) : base(
            typeMap,
            "WrongNotes",
            "wrongNotes",
            typeof(List<AttemptFact>), // propertyType
            null,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).WrongNotes;
        }
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).WrongNotes = val.RequireReference<List<AttemptFact>>("WrongNotes");
        }
    }

    /// <summary>
    /// A single AttemptFact, and the only descriptor in this class that passes an extra trailing
    /// true to the base constructor.
    /// </summary>
    public class AttemptDigestObjectDescriptor_BestPassage_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_BestPassage_Property(IZTypeMap typeMap) : base(
            typeMap,
            "BestPassage",
            "bestPassage",
            typeof(AttemptFact), // propertyType
            null,
            new HashSet<String> { null }, // directives
            null,
            true
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).BestPassage;
        }
        /// <summary>
        /// Because this setter uses a plain `as` cast rather than RequireReference, null or any
        /// value that is not an AttemptFact is stored as null without throwing.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).BestPassage = val as AttemptFact;
        }
    }

    /// <summary>
    /// Score is a short with a boxed (short)0 default, so the default's runtime type matches the
    /// property type.
    /// </summary>
    public class AttemptDigestObjectDescriptor_Score_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Score",
            "score",
            typeof(short), // propertyType
            (short)0,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Score;
        }
        /// <summary>
        /// A null val becomes (short)0. Otherwise val must be a boxed short: unboxing a boxed int
        /// such as 5 with (short) throws InvalidCastException, even though the number would fit.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Score = (short)(val ?? (short)0);
        }
    }

    /// <summary>
    /// Accuracy follows the same short pattern as Score.
    /// </summary>
    public class AttemptDigestObjectDescriptor_Accuracy_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_Accuracy_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Accuracy",
            "accuracy",
            typeof(short), // propertyType
            (short)0,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Accuracy;
        }
        /// <summary>
        /// The same unboxing rule applies as for Score: null becomes 0, and a boxed type other than
        /// short throws.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Accuracy = (short)(val ?? (short)0);
        }
    }

    /// <summary>
    /// Timing is the third short field and is built just like Score and Accuracy.
    /// </summary>
    public class AttemptDigestObjectDescriptor_Timing_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_Timing_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Timing",
            "timing",
            typeof(short), // propertyType
            (short)0,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Timing;
        }
        /// <summary>
        /// Null becomes 0 here as well, and only a boxed short unboxes successfully.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Timing = (short)(val ?? (short)0);
        }
    }

    /// <summary>
    /// NotesHit is a uint with 0U as its default value.
    /// </summary>
    public class AttemptDigestObjectDescriptor_NotesHit_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_NotesHit_Property(IZTypeMap typeMap) : base(
            typeMap,
            "NotesHit",
            "notesHit",
            typeof(uint), // propertyType
            0U,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).NotesHit;
        }
        /// <summary>
        /// A null val becomes 0U, and a non-null val must be a boxed uint. For example, a boxed int
        /// 12 throws InvalidCastException instead of storing 12.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).NotesHit = (uint)(val ?? 0U);
        }
    }

    /// <summary>
    /// NoteCount uses the same uint shape as NotesHit.
    /// </summary>
    public class AttemptDigestObjectDescriptor_NoteCount_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_NoteCount_Property(IZTypeMap typeMap) : base(
            typeMap,
            "NoteCount",
            "noteCount",
            typeof(uint), // propertyType
            0U,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).NoteCount;
        }
        /// <summary>
        /// The same uint unboxing applies, with null falling back to 0U.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).NoteCount = (uint)(val ?? 0U);
        }
    }

    /// <summary>
    /// NotesExtra is the third uint counter and follows the same pattern.
    /// </summary>
    public class AttemptDigestObjectDescriptor_NotesExtra_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_NotesExtra_Property(IZTypeMap typeMap) : base(
            typeMap,
            "NotesExtra",
            "notesExtra",
            typeof(uint), // propertyType
            0U,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).NotesExtra;
        }
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).NotesExtra = (uint)(val ?? 0U);
        }
    }

    /// <summary>
    /// Minutes is a double whose default is default(double), which is 0.0.
    /// </summary>
    public class AttemptDigestObjectDescriptor_Minutes_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_Minutes_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Minutes",
            "minutes",
            typeof(double), // propertyType
            default(double),
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Minutes;
        }
        /// <summary>
        /// A null val stores 0.0. A boxed float or int is not accepted by the (double) unbox and
        /// throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Minutes = (double)(val ?? default(double));
        }
    }

    /// <summary>
    /// Skill passes null as the descriptor default, but its setter falls back to
    /// SkillLevel.TotalBeginner instead.
    /// </summary>
    public class AttemptDigestObjectDescriptor_Skill_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_Skill_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Skill",
            "skill",
            typeof(SkillLevel), // propertyType
            null,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Skill;
        }
        /// <summary>
        /// Writing null stores SkillLevel.TotalBeginner; any other val must unbox to SkillLevel.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Skill = (SkillLevel)(val ?? SkillLevel.TotalBeginner);
        }
    }

    /// <summary>
    /// IsLevelUp and the IsLevelDown descriptor below are bools defaulting to false, and the setter
    /// of each handles only its own flag.
    /// </summary>
    public class AttemptDigestObjectDescriptor_IsLevelUp_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_IsLevelUp_Property(IZTypeMap typeMap) : base(
            typeMap,
            "IsLevelUp",
            "isLevelUp",
            typeof(bool), // propertyType
            false,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).IsLevelUp;
        }
        /// <summary>
        /// A null val clears the flag to false, and any other val must be a boxed bool.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).IsLevelUp = (bool)(val ?? false);
        }
    }

    /// <summary>
    /// Same bool pattern as IsLevelUp, targeting IsLevelDown.
    /// </summary>
    public class AttemptDigestObjectDescriptor_IsLevelDown_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_IsLevelDown_Property(IZTypeMap typeMap) : base(
            typeMap,
            "IsLevelDown",
            "isLevelDown",
            typeof(bool), // propertyType
            false,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).IsLevelDown;
        }
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).IsLevelDown = (bool)(val ?? false);
        }
    }

    /// <summary>
    /// Stars is an int with a boxed int 0 default.
    /// </summary>
    public class AttemptDigestObjectDescriptor_Stars_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_Stars_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Stars",
            "stars",
            typeof(int), // propertyType
            0,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Stars;
        }
        /// <summary>
        /// A null val becomes 0; a boxed long or short throws InvalidCastException on the (int)
        /// unbox.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Stars = (int)(val ?? 0);
        }
    }

    /// <summary>
    /// Focus is a string with a null default, so it is handled as a reference-type property.
    /// </summary>
    public class AttemptDigestObjectDescriptor_Focus_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_Focus_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Focus",
            "focus",
            typeof(string), // propertyType
            null,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Focus;
        }
        /// <summary>
        /// The value passes through RequireReference tagged "Focus", like the list properties,
        /// rather than through the `as` cast used for BestPassage.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).Focus = val.RequireReference<string>("Focus");
        }
    }

    /// <summary>
    /// ReasonsNotLevelUp holds a List&lt;string&gt; and has a null default.
    /// </summary>
    public class AttemptDigestObjectDescriptor_ReasonsNotLevelUp_Property: ZPropertyDescriptor {
        public AttemptDigestObjectDescriptor_ReasonsNotLevelUp_Property(IZTypeMap typeMap) : base(
            typeMap,
            "ReasonsNotLevelUp",
            "reasonsNotLevelUp",
            typeof(List<string>), // propertyType
            null,
            new HashSet<String> { null }, // directives
            null
        ) {
            IsSettable = true;
        }
        public override object GetValue(object o){
            return (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).ReasonsNotLevelUp;
        }
        /// <summary>
        /// Replaces the whole list after RequireReference, tagged with "ReasonsNotLevelUp".
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AttemptDigest ?? throw new NullReferenceException($"{o.GetType()} is not a AttemptDigest")).ReasonsNotLevelUp = val.RequireReference<List<string>>("ReasonsNotLevelUp");
        }
    }

    
}
