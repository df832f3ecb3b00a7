/*
 * Describes the reflection-free accessors for members of UserPracticeSession: five property
 * descriptors (Uuid, EventProperties, EventTags, Log, Context) and two method descriptors
 * (GetPracticeDay, GetUser), each a sealed-in-practice subclass of the framework's
 * ZPropertyDescriptor or ZMethodDescriptor. Each constructor hands the base class the member's
 * name, its camelCase form, its CLR type, a default and a string set, then sets flags after the
 * base call. The type map passed in is only forwarded to the base. At run time the framework calls
 * GetValue, SetValue or Invoke with a boxed instance, and each one casts it to UserPracticeSession
 * before touching the member.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes UserPracticeSession.Uuid as a string. It is flagged input-ignored, output-ignored
    /// and inherited, and has no SetValue override, which matches leaving IsSettable unset.
    /// </summary>
    public class UserPracticeSessionObjectDescriptor_Uuid_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserPracticeSessionObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap,
            "Uuid", "uuid", typeof(string), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Casts with "as" so a wrong type gives null and falls to the throw expression. A null o
        /// also ends in a NullReferenceException, raised by o.GetType() while the message is built
        /// rather than carrying that message.
        /// </summary>
        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserPracticeSession ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeSession")).Uuid;
    }
    public class UserPracticeSessionObjectDescriptor_EventProperties_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserPracticeSessionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap,
            "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserPracticeSession ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeSession")).EventProperties;
    }
    public class UserPracticeSessionObjectDescriptor_EventTags_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserPracticeSessionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap,
            "EventTags", "eventTags", typeof(Dictionary<string, object>), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserPracticeSession ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeSession")).EventTags;
    }
    public class UserPracticeSessionObjectDescriptor_Log_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserPracticeSessionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap,
            "Log", "log", typeof(IZLogger), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserPracticeSession ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeSession")).Log;
    }
    /// <summary>
    /// Context is the only settable member in this group, so it is the only one here that overrides
    /// SetValue next to GetValue.
    /// </summary>
    public class UserPracticeSessionObjectDescriptor_Context_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserPracticeSessionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap,
            "Context", "context", typeof(IZContext), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserPracticeSession ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeSession")).Context;

        /// <summary>
        /// The incoming value goes through RequireReference&lt;IZContext&gt; with the member name
        /// "Context" before it is assigned; the cast and throw on the target object happen first,
        /// left of the assignment.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserPracticeSession ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeSession")).Context = val.RequireReference<IZContext>("Context");
    }
    /// <summary>
    /// Describes GetPracticeDay as a Query with an empty parameter list and a UserPracticeDay
    /// result. Its string set holds a single null entry.
    /// </summary>
    public class UserPracticeSessionObjectDescriptor_GetPracticeDay_Method :IZ.Core.Api.Types.ZMethodDescriptor
    {
        public UserPracticeSessionObjectDescriptor_GetPracticeDay_Method(IZTypeMap typeMap) : base(typeMap,
            "GetPracticeDay", ApiExecutionType.Query, new List<ZParameterDescriptor> {  },
            typeof(UserPracticeDay), new HashSet<string>
            {
                null,
            },
            default, false
        ) {
        }

        /// <summary>
        /// Ignores both the context and args and simply calls GetPracticeDay on the cast instance,
        /// returning its result boxed as object.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserPracticeSession ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeSession")).GetPracticeDay();
    }
    /// <summary>
    /// Same shape as the GetPracticeDay descriptor, but the return type is TuneUser and the string
    /// set holds "Full".
    /// </summary>
    public class UserPracticeSessionObjectDescriptor_GetUser_Method :IZ.Core.Api.Types.ZMethodDescriptor
    {
        public UserPracticeSessionObjectDescriptor_GetUser_Method(IZTypeMap typeMap) : base(typeMap,
            "GetUser", ApiExecutionType.Query, new List<ZParameterDescriptor> {  },
            typeof(TuneUser), new HashSet<string>
            {
                "Full",
            },
            default, false
        ) {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserPracticeSession ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeSession")).GetUser();
    }
}
