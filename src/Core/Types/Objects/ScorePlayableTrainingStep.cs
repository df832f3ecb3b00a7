/*
 * Describes each member of ScorePlayableTrainingStep to the IZ type system, with one
 * ZPropertyDescriptor subclass per property. Each constructor hands the base class the shared type
 * map, the property name and its camel-case form, the CLR type, a default value, a string set,
 * null and a bool, and then raises whichever of the IsSettable, IsInherited, IsInputIgnored and
 * IsOutputIgnored flags apply. GetValue and SetValue take an untyped object, cast it to
 * ScorePlayableTrainingStep and read or write that one property. Setters for value types replace a
 * null argument with a default, setters for nullable types store null, and setters for reference
 * types pass through ZTypeDescriptor.RequireReference. The descriptors keep no state of their own
 * beyond what the base constructor receives.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// PassingLevel is a non-nullable SkillLevel, yet the base constructor gets null as its
    /// default. The fallback applied to a null argument lives in SetValue instead, as
    /// SkillLevel.TotalBeginner.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_PassingLevel_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_PassingLevel_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "PassingLevel", "passingLevel", typeof(global::Veldetro.Core.Skills.Levels.SkillLevel), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// The `as` cast yields null for any object that is not a ScorePlayableTrainingStep, and
        /// the throw expression then reports the actual runtime type. If o itself is null, the
        /// o.GetType() call inside the message throws a NullReferenceException first, so a null
        /// target still fails, only without the custom text. Every getter in this file uses the
        /// same pattern.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).PassingLevel;
        }

        /// <summary>
        /// A null val becomes SkillLevel.TotalBeginner before the unboxing cast. A boxed value of
        /// an unrelated type, such as a string, makes the cast throw InvalidCastException rather
        /// than leaving the level unchanged.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).PassingLevel = (global::Veldetro.Core.Skills.Levels.SkillLevel)(val ?? global::Veldetro.Core.Skills.Levels.SkillLevel.TotalBeginner);
        }
    }
    /// <summary>
    /// MinRewardCoins is a plain uint with base default 0u. This descriptor and the MaxRewardCoins
    /// one write their values independently, and no ordering between the two is checked here.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_MinRewardCoins_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_MinRewardCoins_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "MinRewardCoins", "minRewardCoins", typeof(uint), 0u, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).MinRewardCoins;
        }

        /// <summary>
        /// The cast unboxes, so val must be a boxed uint or null. Null is stored as 0, while a
        /// boxed int such as 5 throws InvalidCastException instead of being converted to 5u.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).MinRewardCoins = (uint)(val ?? 0u);
        }
    }
    /// <summary>
    /// Mirrors MinRewardCoins: uint type, base default 0u, settable, and a null argument is written
    /// as 0.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_MaxRewardCoins_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_MaxRewardCoins_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "MaxRewardCoins", "maxRewardCoins", typeof(uint), 0u, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).MaxRewardCoins;
        }

        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).MaxRewardCoins = (uint)(val ?? 0u);
        }
    }
    /// <summary>
    /// MaxAttempts is a nullable uint, so its base default is null. Its final constructor argument
    /// is true, as it also is for StartingLevel and KeyId in this file.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_MaxAttempts_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_MaxAttempts_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "MaxAttempts", "maxAttempts", typeof(uint?), null, new global::System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).MaxAttempts;
        }

        /// <summary>
        /// `val as uint?` gives the value when val holds a boxed uint and null otherwise. A null
        /// argument and a value of any other type, for example a boxed int 3, are both stored as
        /// null without an exception.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).MaxAttempts = val as uint?;
        }
    }
    /// <summary>
    /// StartingLevel is a nullable SkillLevel. Unlike PassingLevel, its setter has no TotalBeginner
    /// fallback and may leave the property null.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_StartingLevel_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_StartingLevel_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "StartingLevel", "startingLevel", typeof(global::Veldetro.Core.Skills.Levels.SkillLevel?), null, new global::System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).StartingLevel;
        }

        /// <summary>
        /// Any argument that fails the `as SkillLevel?` test, a string for instance, is stored as
        /// null rather than throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).StartingLevel = val as global::Veldetro.Core.Skills.Levels.SkillLevel?;
        }
    }
    /// <summary>
    /// Flags is typed TrainingStepFlags, and the base constructor receives null as its default. A
    /// null argument to SetValue becomes TrainingStepFlags.None.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_Flags_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_Flags_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "Flags", "flags", typeof(global::Veldetro.Core.Grading.Training.Trainers.TrainingStepFlags), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            // Flags is marked IsOutputIgnored but stays settable. This sets it apart from the
            // inherited members below, which are ignored both ways and, apart from Id and Context,
            // have no setter.
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).Flags;
        }

        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).Flags = (global::Veldetro.Core.Grading.Training.Trainers.TrainingStepFlags)(val ?? global::Veldetro.Core.Grading.Training.Trainers.TrainingStepFlags.None);
        }
    }
    /// <summary>
    /// FlagVal follows the same unboxing rules as the coin setters, so null becomes 0 and a
    /// non-uint boxed value throws. Unlike Flags, it is not marked IsOutputIgnored.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_FlagVal_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_FlagVal_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "FlagVal", "flagVal", typeof(uint), 0u, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).FlagVal;
        }

        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).FlagVal = (uint)(val ?? 0u);
        }
    }
    /// <summary>
    /// ScorePartTrainingPlanId is the only descriptor in this file whose string set passed to the
    /// base is non-empty; it holds the single entry "Full".
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_ScorePartTrainingPlanId_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_ScorePartTrainingPlanId_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "ScorePartTrainingPlanId", "scorePartTrainingPlanId", typeof(string), null, new global::System.Collections.Generic.HashSet<string>() { "Full" }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).ScorePartTrainingPlanId;
        }

        /// <summary>
        /// Reference-typed setters hand val to ZTypeDescriptor.RequireReference together with the
        /// property name. They do not substitute a default the way the value-type setters do.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).ScorePartTrainingPlanId = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::System.String>(val, "ScorePartTrainingPlanId");
        }
    }
    /// <summary>
    /// The resolved ScorePartTrainingPlan object has its own settable descriptor, alongside the one
    /// for its id string.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_ScorePartTrainingPlan_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_ScorePartTrainingPlan_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "ScorePartTrainingPlan", "scorePartTrainingPlan", typeof(global::Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).ScorePartTrainingPlan;
        }

        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).ScorePartTrainingPlan = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan>(val, "ScorePartTrainingPlan");
        }
    }
    /// <summary>
    /// Id is flagged IsInherited and is settable. Among the inherited members here, only Id and
    /// Context override SetValue.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_Id_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_Id_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "Id", "id", typeof(string), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).Id;
        }

        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).Id = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::System.String>(val, "Id");
        }
    }
    /// <summary>
    /// KeyId is ignored for both input and output and has no SetValue override, so through this
    /// descriptor it can only be read. Its final constructor argument is true, unlike ItemId and
    /// Uuid.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_KeyId_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_KeyId_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "KeyId", "keyId", typeof(string), null, new global::System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).KeyId;
        }
    }
    /// <summary>
    /// ItemId is an inherited, read-only string, ignored for both input and output.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_ItemId_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_ItemId_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "ItemId", "itemId", typeof(string), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).ItemId;
        }
    }
    /// <summary>
    /// Uuid follows the same read-only, ignored-both-ways pattern as ItemId.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_Uuid_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_Uuid_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "Uuid", "uuid", typeof(string), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).Uuid;
        }
    }
    /// <summary>
    /// EventProperties is typed Dictionary&lt;string, object&gt; and is read-only here. GetValue
    /// returns whatever the step's property returns.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_EventProperties_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_EventProperties_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "EventProperties", "eventProperties", typeof(global::System.Collections.Generic.Dictionary<string, object>), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).EventProperties;
        }
    }
    /// <summary>
    /// EventTags shares EventProperties' dictionary type and read-only, ignored-both-ways flags.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_EventTags_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_EventTags_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "EventTags", "eventTags", typeof(global::System.Collections.Generic.Dictionary<string, object>), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).EventTags;
        }
    }
    /// <summary>
    /// Log exposes the step's IZLogger for reading only; no setter is provided.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_Log_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_Log_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "Log", "log", typeof(global::IZ.Core.Observability.Logging.IZLogger), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).Log;
        }
    }
    /// <summary>
    /// Context is ignored on input and output but is still marked settable. An IZContext can
    /// therefore be attached through SetValue even though it is excluded from input handling.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_Context_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_Context_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "Context", "context", typeof(global::IZ.Core.Contexts.IZContext), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).Context;
        }

        /// <summary>
        /// The assigned context passes through RequireReference&lt;IZContext&gt; with the name
        /// "Context" before it is stored.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep")).Context = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
