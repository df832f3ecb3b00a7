/*
 * Describes GradingResult to code that works through IZTypeMap: GradingResultObjectDescriptor
 * registers the type as "GradingResult" with "GradingResultInput" as its second name, and loads
 * eleven property descriptors and one method descriptor defined further down. Each property
 * descriptor reads its member in GetValue after downcasting the target with as, and the settable
 * ones convert a boxed value and assign it in SetValue. The GetSkills method descriptor exposes
 * GradingResult.GetSkills as a parameterless query. SuggestedReplay is typed as GradingOptions, so
 * a result can carry options that are themselves described by the GradingOptions property
 * descriptors.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    public class GradingResultObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Passes the two names and the CLR type, then loads the six members with their own string
        /// set first (Session through Skills) and the five inherited-flag members after them (Uuid
        /// through Context).
        /// </summary>
        public GradingResultObjectDescriptor(IZTypeMap typeMap) :
            base(typeMap, "GradingResult", "GradingResultInput", typeof(Veldetro.Core.Grading.Gradings.GradingResult)) {
            LoadProperty(new GradingResultObjectDescriptor_Session_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_Attempt_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_SuggestedReplay_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_OnboardingCompleted_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_UnlockedAchievements_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_Skills_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new GradingResultObjectDescriptor_Context_Property(typeMap));
            // GetSkills is loaded after every property, through LoadMethod rather than
            // LoadProperty.
            LoadMethod(new GradingResultObjectDescriptor_GetSkills_Method(typeMap));
        }
    }

    /// <summary>
    /// Session and the other five non-inherited members of GradingResult pass a string set holding
    /// a single null entry, where the inherited members pass an empty set.
    /// </summary>
    public class GradingResultObjectDescriptor_Session_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_Session_Property(IZTypeMap typeMap) :
            base(typeMap, "Session", "session", typeof(Veldetro.Core.Grading.PracticePlanning.UserScoreSession), null, new HashSet<string>() { null }) {
            IsSettable = true;
        }

        /// <summary>
        /// A target that is not a GradingResult makes the as-cast yield null, and the ?? then
        /// throws NullReferenceException with the actual type in its message; the same guard
        /// precedes every GetValue, SetValue and Invoke in this file.
        /// </summary>
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Session;
        }

        /// <summary>
        /// Session, Attempt, UnlockedAchievements and Skills all convert through RequireReference
        /// with their property name; among the reference-typed non-inherited members,
        /// SuggestedReplay alone uses an as-cast.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Session = ZTypeDescriptor.RequireReference<Veldetro.Core.Grading.PracticePlanning.UserScoreSession>(val, "Session");
        }
    }

    /// <summary>
    /// Attempt holds a GradedAttempt with a null default and is settable, following the same
    /// pattern as Session.
    /// </summary>
    public class GradingResultObjectDescriptor_Attempt_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_Attempt_Property(IZTypeMap typeMap) :
            base(typeMap, "Attempt", "attempt", typeof(Veldetro.Core.Grading.Graded.GradedAttempt), null, new HashSet<string>() { null }) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Attempt;
        }

        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Attempt = ZTypeDescriptor.RequireReference<Veldetro.Core.Grading.Graded.GradedAttempt>(val, "Attempt");
        }
    }

    /// <summary>
    /// SuggestedReplay is the only member of GradingResult marked nullable, and its value is a
    /// GradingOptions.
    /// </summary>
    public class GradingResultObjectDescriptor_SuggestedReplay_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_SuggestedReplay_Property(IZTypeMap typeMap) :
            base(typeMap, "SuggestedReplay", "suggestedReplay", typeof(Veldetro.Core.Grading.Gradings.GradingOptions), null, new HashSet<string>() { null }, isNullable: true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).SuggestedReplay;
        }

        /// <summary>
        /// Any val that is not a GradingOptions, including null, is stored as null rather than
        /// throwing.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).SuggestedReplay = val as Veldetro.Core.Grading.Gradings.GradingOptions;
        }
    }

    public class GradingResultObjectDescriptor_OnboardingCompleted_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// OnboardingCompleted is a bool whose default is false.
        /// </summary>
        public GradingResultObjectDescriptor_OnboardingCompleted_Property(IZTypeMap typeMap) :
            base(typeMap, "OnboardingCompleted", "onboardingCompleted", typeof(bool), false, new HashSet<string>() { null }) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).OnboardingCompleted;
        }

        /// <summary>
        /// A null val stores false; a boxed true or false is unboxed directly, and any other boxed
        /// type, such as the integer 1, throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).OnboardingCompleted = (System.Boolean)(val ?? false);
        }
    }

    /// <summary>
    /// UnlockedAchievements is a List of AchievementKind with a null default and, unlike
    /// SuggestedReplay, is not flagged nullable.
    /// </summary>
    public class GradingResultObjectDescriptor_UnlockedAchievements_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_UnlockedAchievements_Property(IZTypeMap typeMap) :
            base(typeMap, "UnlockedAchievements", "unlockedAchievements", typeof(System.Collections.Generic.List<Veldetro.Core.Engagement.AchievementKind>), null, new HashSet<string>() { null }) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).UnlockedAchievements;
        }

        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).UnlockedAchievements = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Engagement.AchievementKind>>(val, "UnlockedAchievements");
        }
    }

    /// <summary>
    /// Skills has the UserSkillSet type that the GetSkills method descriptor also returns, here
    /// exposed as a settable property.
    /// </summary>
    public class GradingResultObjectDescriptor_Skills_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_Skills_Property(IZTypeMap typeMap) :
            base(typeMap, "Skills", "skills", typeof(Veldetro.Core.Skills.Levels.UserSkillSet), null, new HashSet<string>() { null }) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Skills;
        }

        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Skills = ZTypeDescriptor.RequireReference<Veldetro.Core.Skills.Levels.UserSkillSet>(val, "Skills");
        }
    }

    /// <summary>
    /// Uuid, EventProperties, EventTags and Log can only be read here: inherited, ignored for input
    /// and output, and without a SetValue override.
    /// </summary>
    public class GradingResultObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_Uuid_Property(IZTypeMap typeMap) :
            base(typeMap, "Uuid", "uuid", typeof(System.String), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Uuid;
        }
    }

    public class GradingResultObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) :
            base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).EventProperties;
        }
    }

    public class GradingResultObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_EventTags_Property(IZTypeMap typeMap) :
            base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).EventTags;
        }
    }

    public class GradingResultObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_Log_Property(IZTypeMap typeMap) :
            base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Log;
        }
    }

    /// <summary>
    /// Context is the one inherited member that can also be set, while still being ignored for
    /// input and output.
    /// </summary>
    public class GradingResultObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public GradingResultObjectDescriptor_Context_Property(IZTypeMap typeMap) :
            base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Context;
        }

        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// GetSkills is described as a Query with an empty parameter list and a UserSkillSet return
    /// type, and carries the same single-null string set as the non-inherited properties.
    /// </summary>
    public class GradingResultObjectDescriptor_GetSkills_Method : ZMethodDescriptor
    {
        public GradingResultObjectDescriptor_GetSkills_Method(IZTypeMap typeMap) :
            base(typeMap, "GetSkills", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Veldetro.Core.Skills.Levels.UserSkillSet), new HashSet<string>() { null }) {
        }

        /// <summary>
        /// Invoke uses neither context nor args and calls GetSkills on the downcast target, so any
        /// arguments passed in are dropped without error.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingResult) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingResult")).GetSkills();
        }
    }
}
