/*
 * Property and method descriptors let the IZ API layer read, write and invoke members of
 * LessonProgressQuiz by name without reflection. Each descriptor passes its member's name,
 * camel-case name, CLR type and default to the ZPropertyDescriptor or ZMethodDescriptor base, then
 * casts the target object in GetValue, SetValue or Invoke and touches exactly one member. Settable
 * descriptors turn a null value into the member's zero value or an empty reference as the type
 * allows. Descriptors flagged input- and output-ignored expose only GetValue.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;

using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Lessons;

using Veldetro.Core.Users;
namespace Veldetro.Core.Types.Objects {
    /// <summary>
    /// Exposes LessonProgressLesson as a settable Lesson reference; the "Full" set handed to the
    /// base is the only non-empty string set among this file's properties.
    /// </summary>
    [Serializable]
    public class LessonProgressQuizObjectDescriptor_LessonProgressLesson_Property : ZPropertyDescriptor {
        /// <summary>
        /// No default value is given (null), and IsSettable is switched on after the base
        /// constructor so SetValue overrides are used.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_LessonProgressLesson_Property(IZTypeMap typeMap) : base(typeMap, "LessonProgressLesson", "lessonProgressLesson", typeof(Lesson), null, new HashSet<string>() { "Full", }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            // The `as` cast yields null for a wrong type, and the `??` then throws with the
            // runtime type in the message; if o itself is null, o.GetType() throws
            // NullReferenceException before any message is built.
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.LessonProgressLesson;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            // The property name is passed as a string so RequireReference can refer to it; the
            // result is assigned directly with no further checks here.
            c.LessonProgressLesson = val.RequireReference<Lesson>("LessonProgressLesson");
        }
    }

    /// <summary>
    /// Exposes the unsigned coin reward with a boxed 0U default.
    /// </summary>
    [Serializable]
    public class LessonProgressQuizObjectDescriptor_CoinReward_Property : ZPropertyDescriptor {
        public LessonProgressQuizObjectDescriptor_CoinReward_Property(IZTypeMap typeMap) : base(typeMap, "CoinReward", "coinReward", typeof(uint), 0U, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.CoinReward;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            // Null becomes 0U, but unboxing needs the exact type: a boxed int 5 throws
            // InvalidCastException rather than converting, so callers must supply a uint.
            c.CoinReward = (uint)(val ?? 0U);
        }
    }

    /// <summary>
    /// Exposes CompletionState as a plain int with default 0.
    /// </summary>
    [Serializable]
    public class LessonProgressQuizObjectDescriptor_CompletionState_Property : ZPropertyDescriptor {
        public LessonProgressQuizObjectDescriptor_CompletionState_Property(IZTypeMap typeMap) : base(typeMap, "CompletionState", "completionState", typeof(int), 0, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.CompletionState;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            // Same unboxing rule as CoinReward: null gives 0, and a boxed long or uint throws
            // InvalidCastException.
            c.CompletionState = (int)(val ?? 0);
        }
    }

    /// <summary>
    /// CreatedAt is a non-nullable DateTime, yet the base receives null as its default rather than
    /// a DateTime.
    /// </summary>
    [Serializable]
    public class LessonProgressQuizObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor {
        public LessonProgressQuizObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), null, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.CreatedAt;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            // A null value stores default(DateTime), which is DateTime.MinValue, rather than
            // leaving the field unset.
            c.CreatedAt = (DateTime)(val ?? default(DateTime));
        }
    }

    [Serializable]
    public class LessonProgressQuizObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor {
        /// <summary>
        /// The nullable DateTime? type is passed here along with a final argument of true, unlike
        /// CreatedAt.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap) : base(typeMap, "UpdatedAt", "updatedAt", typeof(DateTime?), null, new HashSet<string>() { }, null, true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.UpdatedAt;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            // `as DateTime?` never throws: null or any value that is not a boxed DateTime clears
            // UpdatedAt to null.
            c.UpdatedAt = val as DateTime?;
        }
    }

    /// <summary>
    /// Uuid, EventProperties, EventTags and Log are flagged input-ignored, output-ignored and
    /// inherited, and have no SetValue override, so this descriptor only reads them.
    /// </summary>
    [Serializable]
    public class LessonProgressQuizObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        public LessonProgressQuizObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.Uuid;
        }
    }

    [Serializable]
    public class LessonProgressQuizObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        public LessonProgressQuizObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.EventProperties;
        }
    }

    [Serializable]
    public class LessonProgressQuizObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
        public LessonProgressQuizObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.EventTags;
        }
    }

    [Serializable]
    public class LessonProgressQuizObjectDescriptor_Log_Property : ZPropertyDescriptor {
        /// <summary>
        /// The logger is exposed as IZLogger for reading only.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true; IsOutputIgnored = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.Log;
        }
    }

    /// <summary>
    /// Context is ignored for input and output like the inherited members above, but IsSettable is
    /// also on, so it can still be assigned through this descriptor.
    /// </summary>
    [Serializable]
    public class LessonProgressQuizObjectDescriptor_Context_Property : ZPropertyDescriptor {
        public LessonProgressQuizObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true; IsOutputIgnored = true; IsSettable = true; IsInherited = true;
        }

        public override object GetValue(object o) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.Context;
        }

        public override void SetValue(object o, object val) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            // Assigns whatever RequireReference returns for an IZContext named "Context".
            c.Context = val.RequireReference<IZContext>("Context");
        }
    }

    /// <summary>
    /// Method descriptors register a parameterless query; Invoke ignores its context and args and
    /// just forwards to the instance method.
    /// </summary>
    [Serializable]
    public class LessonProgressQuizObjectDescriptor_GetLessonProgressUser_Method : ZMethodDescriptor {
        /// <summary>
        /// An empty parameter list means callers supply no arguments; the declared return type is
        /// TuneUser.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_GetLessonProgressUser_Method(IZTypeMap typeMap) : base(typeMap, "GetLessonProgressUser", ApiExecutionType.Query, new List<ZParameterDescriptor>() { }, typeof(TuneUser), new HashSet<string> { "Full" }, null, false) {
        }

        public override object Invoke(IZContext context, object o, params object[] args) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.GetLessonProgressUser();
        }
    }

    [Serializable]
    public class LessonProgressQuizObjectDescriptor_GetQuiz_Method : ZMethodDescriptor {
        /// <summary>
        /// Exposes GetQuiz as a parameterless query returning a Quiz, under the "Full" set.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_GetQuiz_Method(IZTypeMap typeMap) : base(typeMap, "GetQuiz", ApiExecutionType.Query, new List<ZParameterDescriptor>() { }, typeof(Quiz), new HashSet<string> { "Full" }, null, false) {
        }

        public override object Invoke(IZContext context, object o, params object[] args) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.GetQuiz();
        }
    }

    [Serializable]
    public class LessonProgressQuizObjectDescriptor_GetLessonProgressLesson_Method : ZMethodDescriptor {
        /// <summary>
        /// Exposes GetLessonProgressLesson as a parameterless query returning a Lesson; it sits
        /// alongside the settable LessonProgressLesson property.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_GetLessonProgressLesson_Method(IZTypeMap typeMap) : base(typeMap, "GetLessonProgressLesson", ApiExecutionType.Query, new List<ZParameterDescriptor>() { }, typeof(Lesson), new HashSet<string> { "Full" }, null, false) {
        }

        public override object Invoke(IZContext context, object o, params object[] args) {
            var c = o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz");
            return c.GetLessonProgressLesson();
        }
    }
}
