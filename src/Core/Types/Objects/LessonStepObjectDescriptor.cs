using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;

using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Objects
{
    public class LessonStepObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Log is hidden from both API input and output and is never settable, so this descriptor
        /// only reads it; no SetValue override is provided.
        /// </summary>
        public LessonStepObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LessonStep v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LessonStep")).Log;
    }

    /// <summary>
    /// SetValue goes through RequireReference, so a null value for Context is passed to that check
    /// rather than being stored directly.
    /// </summary>
    public class LessonStepObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context has a setter but stays ignored on input and output, so it can be attached on the
        /// receiving side but never travels over the API.
        /// </summary>
        public LessonStepObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LessonStep v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LessonStep")).Context;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LessonStep v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LessonStep")).Context = RequireReference<IZContext>(val, "Context");
        }
    }

    public class LessonStepObjectDescriptor_GetWebPageContent_Method : ZMethodDescriptor
    {
        /// <summary>
        /// GetWebPageContent is a query that takes no arguments; its access set contains only null.
        /// </summary>
        public LessonStepObjectDescriptor_GetWebPageContent_Method(IZTypeMap typeMap) : base(typeMap, "GetWebPageContent", ApiExecutionType.Query, new (), typeof(Veldetro.Core.WebPages.WebPageContent), new HashSet<string?>(new string?[] { null }), null, false)
        {
        }

        /// <inheritdoc />
        public override object? Invoke(IZContext context, object o, params object?[]? args)
        {
            // An object that is not a LessonStep throws NullReferenceException naming the actual
            // type, and never a cast exception. A null object throws as well, because o.GetType()
            // is called on it.
            var self = (o is LessonStep v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return self.GetWebPageContent();
        }
    }

    public class LessonStepObjectDescriptor_GetChallenges_Method : ZMethodDescriptor
    {
        /// <summary>
        /// GetChallenges has the access set { null, "Me" }, one entry more than GetWebPageContent,
        /// so the two queries are registered differently.
        /// </summary>
        public LessonStepObjectDescriptor_GetChallenges_Method(IZTypeMap typeMap) : base(typeMap, "GetChallenges", ApiExecutionType.Query, new (), typeof(Veldetro.Core.Lessons.LessonChallenge[]), new HashSet<string?>(new string?[] { null, "Me" }), null, false)
        {
        }

        /// <inheritdoc />
        public override object? Invoke(IZContext context, object o, params object?[]? args)
        {
            var self = (o is LessonStep v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return self.GetChallenges();
        }
    }

    public class LessonStepObjectDescriptor_GetQuiz_Method : ZMethodDescriptor
    {
        /// <summary>
        /// GetQuiz uses the same access set as GetChallenges, but its final constructor flag is
        /// true where the other two methods pass false.
        /// </summary>
        public LessonStepObjectDescriptor_GetQuiz_Method(IZTypeMap typeMap) : base(typeMap, "GetQuiz", ApiExecutionType.Query, new (), typeof(Veldetro.Core.Lessons.Quiz), new HashSet<string?>(new string?[] { null, "Me" }), null, true)
        {
        }

        /// <inheritdoc />
        public override object? Invoke(IZContext context, object o, params object?[]? args)
        {
            var self = (o is LessonStep v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LessonStep");
            return self.GetQuiz();
        }
    }

    // Repeats what LessonStep.cs declares in full; that copy is built.
#if DUPLICATE
    public class LessonStepObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Properties and methods are loaded in the order given here. Some of them, such as KeyId,
        /// Key, ItemId, Item, Uuid, EventProperties and EventTags, are defined in other files of
        /// this type.
        /// </summary>
        public LessonStepObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "LessonStep", "LessonStep", typeof(Veldetro.Core.Lessons.LessonStep), false, false, 0)
        {
            LoadProperty(new LessonStepObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Key_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Item_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new LessonStepObjectDescriptor_Context_Property(typeMap));
            LoadMethod(new LessonStepObjectDescriptor_GetWebPageContent_Method(typeMap));
            LoadMethod(new LessonStepObjectDescriptor_GetChallenges_Method(typeMap));
            LoadMethod(new LessonStepObjectDescriptor_GetQuiz_Method(typeMap));
        }
    }
#endif
}
