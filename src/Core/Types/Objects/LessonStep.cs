/*
 * Describes LessonStep to the IZ API layer: a ZObjectDescriptor names the type and its input type,
 * then loads one ZPropertyDescriptor per member and three method descriptors. Each property
 * descriptor casts the target to LessonStep, throwing NullReferenceException on a mismatch, and
 * reads or writes one member. Settable value-type members fall back to zero on null. Reference
 * members either go through RequireReference or use an `as` cast that turns bad input into null.
 * Inherited bookkeeping members such as Uuid, EventProperties and EventTags are flagged input- and
 * output-ignored and have only getters.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;

using Veldetro.Core.WebPages;

using Veldetro.Core.Lessons;
namespace Veldetro.Core.Types.Objects {
    /// <summary>
    /// Registers every LessonStep member with the type map so the API can address it by name.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor : ZObjectDescriptor {
        public LessonStepObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "LessonStep", "LessonStepInput", typeof(LessonStep), false, false, (byte)0) {
            // LessonStep's own members are loaded first, in this order, and each descriptor is
            // built with the same typeMap.
            LoadProperty(new LessonStepObjectDescriptor_WebPageContent_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_WebPageContentId_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Order_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_ChallengeRequirement_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Challenges_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_QuizId_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Quiz_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_LessonId_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Lesson_Property(typeMap));

            // Members flagged IsInherited are loaded after the step's own fields: Id, KeyId,
            // ItemId, Uuid, event data, Log and Context.
            LoadProperty(new LessonStepObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Context_Property(typeMap));

            // Methods are loaded only after all properties.
            LoadMethod(new LessonStepObjectDescriptor_GetWebPageContent_Method(typeMap));
            LoadMethod(new LessonStepObjectDescriptor_GetChallenges_Method(typeMap));
            LoadMethod(new LessonStepObjectDescriptor_GetQuiz_Method(typeMap));
        }
    }

    /// <summary>
    /// Exposes the linked WebPageContent object as a settable reference.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_WebPageContent_Property : ZPropertyDescriptor {
        /// <summary>
        /// The string set passed to the base holds a single null entry, which HashSet&lt;string&gt;
        /// allows.
        /// </summary>
        public LessonStepObjectDescriptor_WebPageContent_Property(IZTypeMap typeMap) : base(typeMap, "WebPageContent", "webPageContent", typeof(WebPageContent), null, new HashSet<string>() { null, }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.WebPageContent;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // nameof(WebPageContent) evaluates to "WebPageContent", the same text the
            // string-literal calls elsewhere use.
            c.WebPageContent = val.RequireReference<WebPageContent>(nameof(WebPageContent));
        }
    }

    /// <summary>
    /// The content id is registered with the set { null, "Me" }, the same set used by Challenges
    /// and Quiz.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_WebPageContentId_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_WebPageContentId_Property(IZTypeMap typeMap) : base(typeMap, "WebPageContentId", "webPageContentId", typeof(string), null, new HashSet<string>() { null, "Me", }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.WebPageContentId;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // The id is assigned from RequireReference, unlike QuizId, which takes a plain `as
            // string` cast.
            c.WebPageContentId = val.RequireReference<string>("WebPageContentId");
        }
    }

    /// <summary>
    /// Order is an int defaulting to 0; a boxed long or short throws InvalidCastException when
    /// unboxed in SetValue.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_Order_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_Order_Property(IZTypeMap typeMap) : base(typeMap, "Order", "order", typeof(int), 0, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.Order;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // A null value stores 0.
            c.Order = (int)(val ?? 0);
        }
    }

    /// <summary>
    /// Flags is settable but IsOutputIgnored, so it can be written through this descriptor yet is
    /// flagged to stay out of output, while FlagVal below carries no such flag.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_Flags_Property : ZPropertyDescriptor {
        /// <summary>
        /// Unlike FlagVal, no default value is given to the base here.
        /// </summary>
        public LessonStepObjectDescriptor_Flags_Property(IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(LessonStepFlags), null, new HashSet<string>() { }, null, false) {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.Flags;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // Null becomes the LessonStepFlags value with no bits set.
            c.Flags = (LessonStepFlags)(val ?? (LessonStepFlags)0U);
        }
    }

    /// <summary>
    /// FlagVal is a uint with default 0U.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_FlagVal_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(uint), 0U, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.FlagVal;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // Null gives 0U; any boxed type other than uint throws InvalidCastException, so a
            // boxed int 3 is rejected rather than converted.
            c.FlagVal = (uint)(val ?? 0U);
        }
    }

    /// <summary>
    /// ChallengeRequirement is an int defaulting to 0.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_ChallengeRequirement_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_ChallengeRequirement_Property(IZTypeMap typeMap) : base(typeMap, "ChallengeRequirement", "challengeRequirement", typeof(int), 0, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.ChallengeRequirement;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // Null stores 0, with the same exact-type unboxing rule as Order.
            c.ChallengeRequirement = (int)(val ?? 0);
        }
    }

    /// <summary>
    /// Exposes the step's challenges as a whole List&lt;LessonChallenge&gt;.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_Challenges_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_Challenges_Property(IZTypeMap typeMap) : base(typeMap, "Challenges", "challenges", typeof(List<LessonChallenge>), null, new HashSet<string>() { null, "Me", }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.Challenges;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // The list reference from RequireReference replaces the existing one outright; items
            // are not merged.
            c.Challenges = val.RequireReference<List<LessonChallenge>>("Challenges");
        }
    }

    /// <summary>
    /// QuizId is registered with a final argument of true, as the optional Quiz reference below is.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_QuizId_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_QuizId_Property(IZTypeMap typeMap) : base(typeMap, "QuizId", "quizId", typeof(string), null, new HashSet<string>() { }, null, true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.QuizId;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // `as string` never throws: null or a non-string value clears QuizId to null.
            c.QuizId = val as string;
        }
    }

    /// <summary>
    /// The Quiz reference is optional in the same way as QuizId, and is also listed under { null,
    /// "Me" }.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_Quiz_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_Quiz_Property(IZTypeMap typeMap) : base(typeMap, "Quiz", "quiz", typeof(Quiz), null, new HashSet<string>() { null, "Me", }, null, true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.Quiz;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // A value that is not a Quiz, or null, unlinks the quiz; nothing here keeps QuizId in
            // step with it.
            c.Quiz = val as Quiz;
        }
    }

    /// <summary>
    /// LessonId is set through RequireReference, in contrast to the optional QuizId.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_LessonId_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_LessonId_Property(IZTypeMap typeMap) : base(typeMap, "LessonId", "lessonId", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.LessonId;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            c.LessonId = val.RequireReference<string>("LessonId");
        }
    }

    /// <summary>
    /// Exposes the owning Lesson; its string set is empty, unlike the "Full" set used for
    /// LessonProgressLesson.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_Lesson_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_Lesson_Property(IZTypeMap typeMap) : base(typeMap, "Lesson", "lesson", typeof(Lesson), null, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.Lesson;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // nameof(Lesson) yields "Lesson", matching the registered property name.
            c.Lesson = val.RequireReference<Lesson>(nameof(Lesson));
        }
    }

    /// <summary>
    /// Id is inherited and, unlike KeyId and ItemId, settable and not ignored for input or output.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_Id_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsSettable = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.Id;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            // The id is taken from RequireReference under the name "Id".
            c.Id = val.RequireReference<string>("Id");
        }
    }

    /// <summary>
    /// KeyId has only a getter; the true passed last sets it apart from ItemId.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>() { }, null, true) {
            IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.KeyId;
        }
    }

    /// <summary>
    /// ItemId is inherited and read-only through this descriptor.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.ItemId;
        }
    }

    /// <summary>
    /// Uuid is read-only and flagged to stay out of both input and output.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.Uuid;
        }
    }

    /// <summary>
    /// EventProperties returns the step's property dictionary, typed as Dictionary&lt;string,
    /// object&gt;.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.EventProperties;
        }
    }

    /// <summary>
    /// EventTags mirrors EventProperties: inherited, read-only here, and ignored for input and
    /// output.
    /// </summary>
    [Serializable]
    public class LessonStepObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
        public LessonStepObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonStep ?? throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return c.EventTags;
        }
    }
}
