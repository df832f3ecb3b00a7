/*
 * Describes the lesson and engagement types to the IZ type system: Question and Quiz in full,
 * QuestionAnswer's EventTags, Log and Context members, plus Recommendation and RecommendationKind.
 * Each object descriptor's constructor takes the shared IZTypeMap, builds one property descriptor
 * per member and passes it to LoadProperty, and passes method descriptors to LoadMethod. Each
 * property descriptor reads its member through GetValue and, when it overrides SetValue, writes it
 * back. Every accessor downcasts the incoming object with `as` and throws NullReferenceException
 * naming the runtime type on a mismatch, so a descriptor must only be handed instances of its own
 * target type. Bookkeeping members (KeyId, ItemId, Uuid, EventProperties, EventTags, Log, Context)
 * are flagged input- and output-ignored and inherited, while the domain fields are settable.
 */
using System;
using System.Collections.Generic;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;

#nullable disable

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes QuestionAnswer.EventTags, typed as Dictionary&lt;string, object&gt;. The descriptor
    /// does not override SetValue, so it can only read the tags. It is flagged input-ignored,
    /// output-ignored and inherited.
    /// </summary>
    public class QuestionAnswerObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public QuestionAnswerObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// The object's type is checked with `as`, so an instance of a type derived from
        /// QuestionAnswer also passes. When o is null, the interpolated message calls o.GetType()
        /// on null, so a bare NullReferenceException is thrown before the message is built.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.QuestionAnswer ?? throw new System.NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).EventTags;
        }
    }

    /// <summary>
    /// Describes QuestionAnswer.Log with declared type IZLogger. It is read-only through this
    /// descriptor because it has no SetValue override. It is excluded from input and output and
    /// marked inherited, like EventTags.
    /// </summary>
    public class QuestionAnswerObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public QuestionAnswerObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.QuestionAnswer ?? throw new System.NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).Log;
        }
    }

    /// <summary>
    /// Describes QuestionAnswer.Context, typed as IZContext. Unlike EventTags and Log, it is
    /// settable and overrides SetValue, even though it stays excluded from both input and output.
    /// </summary>
    public class QuestionAnswerObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public QuestionAnswerObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.QuestionAnswer ?? throw new System.NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).Context;
        }

        /// <summary>
        /// The left-hand cast runs before the right-hand side. A wrong target type therefore throws
        /// before RequireReference ever sees val. Any check on val is done by RequireReference,
        /// which also gets the name "Context".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.QuestionAnswer ?? throw new System.NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).Context = RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers Question under the name "Question" with "QuestionInput" as its second name. The
    /// constructor loads fourteen property descriptors and one method descriptor, in the order
    /// written. Any new member of Question needs its own descriptor class and a LoadProperty call
    /// here.
    /// </summary>
    public class QuestionObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The trailing arguments false, false, 0 match those of QuizObjectDescriptor and
        /// RecommendationObjectDescriptor. RecommendationKindObjectDescriptor differs from all
        /// three by passing true in the sixth position.
        /// </summary>
        public QuestionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "Question", "QuestionInput", typeof(Veldetro.Core.Lessons.Question), false, false, 0)
        {
            LoadProperty(new QuestionObjectDescriptor_Heading_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_Body_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_CorrectAnswerId_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_Answers_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_QuizId_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_Quiz_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_Uuid_Property(typeMap));
            // The last four registrations (EventProperties, EventTags, Log, Context) are built
            // exactly like the QuestionAnswer descriptors above, with Question as the target type.
            LoadProperty(new QuestionObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new QuestionObjectDescriptor_Context_Property(typeMap));
            // Exposes Question.GetAnswers as a callable method alongside the Answers property. The
            // method returns an array, while the property holds a List.
            LoadMethod(new QuestionObjectDescriptor_GetAnswers_Method(typeMap));
        }
    }

    /// <summary>
    /// Heading is a settable string. As with its first and second constructor arguments, each
    /// descriptor pairs the PascalCase member name with its camel-cased form.
    /// </summary>
    public class QuestionObjectDescriptor_Heading_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_Heading_Property(IZTypeMap typeMap) : base(typeMap, "Heading", "heading", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Heading;
        }

        /// <summary>
        /// Writes go through RequireReference&lt;string&gt; with the name "Heading". Any check on
        /// val is left to that helper, not done here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Heading = RequireReference<System.String>(val, "Heading");
        }
    }

    /// <summary>
    /// Body is a settable string. Its final constructor argument is true, where Heading and
    /// CorrectAnswerId pass false. The same true appears on Quiz.Title and on both KeyId
    /// descriptors.
    /// </summary>
    public class QuestionObjectDescriptor_Body_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_Body_Property(IZTypeMap typeMap) : base(typeMap, "Body", "body", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Body;
        }

        /// <summary>
        /// Unlike Heading, this setter uses `val as string` instead of RequireReference. A null
        /// val, or a value of another type such as a number, stores null in Body rather than
        /// throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Body = val as System.String;
        }
    }

    /// <summary>
    /// Stores the correct answer's id as a plain string. The descriptor makes no check that the
    /// value matches any entry in Answers.
    /// </summary>
    public class QuestionObjectDescriptor_CorrectAnswerId_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_CorrectAnswerId_Property(IZTypeMap typeMap) : base(typeMap, "CorrectAnswerId", "correctAnswerId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).CorrectAnswerId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).CorrectAnswerId = RequireReference<System.String>(val, "CorrectAnswerId");
        }
    }

    /// <summary>
    /// Answers is a List&lt;QuestionAnswer&gt; marked as a child collection. Its fifth constructor
    /// argument is a set holding a single null entry, where the scalar properties pass an empty
    /// set. GetAnswers and Quiz.Questions use the same one-null set.
    /// </summary>
    public class QuestionObjectDescriptor_Answers_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_Answers_Property(IZTypeMap typeMap) : base(typeMap, "Answers", "answers", typeof(System.Collections.Generic.List<Veldetro.Core.Lessons.QuestionAnswer>), null, new System.Collections.Generic.HashSet<System.String>() { null }, null, false) {
            IsSettable = true;
            // ChildPropertyName is a string, not a reference. Renaming the member it names on the
            // child type would require editing this literal as well. The delete behaviour for the
            // children is set to Cascade.
            ChildPropertyName = "Question";
            ChildDeleteBehavior = IZ.Core.Data.Attributes.ApiDeleteBehavior.Cascade;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Answers;
        }

        /// <summary>
        /// Assigning replaces the whole list reference rather than merging into the existing list.
        /// The previous List object is no longer referenced by this Question after the call.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Answers = RequireReference<System.Collections.Generic.List<Veldetro.Core.Lessons.QuestionAnswer>>(val, "Answers");
        }
    }

    /// <summary>
    /// QuizId and the Quiz reference are separate settable members. Writing one through its
    /// descriptor does not touch the other, so callers that set one must keep the pair consistent
    /// themselves.
    /// </summary>
    public class QuestionObjectDescriptor_QuizId_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_QuizId_Property(IZTypeMap typeMap) : base(typeMap, "QuizId", "quizId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).QuizId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).QuizId = RequireReference<System.String>(val, "QuizId");
        }
    }

    /// <summary>
    /// Holds the parent Quiz object. The name "Quiz" is the one
    /// QuizObjectDescriptor_Questions_Property gives as its ChildPropertyName.
    /// </summary>
    public class QuestionObjectDescriptor_Quiz_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_Quiz_Property(IZTypeMap typeMap) : base(typeMap, "Quiz", "quiz", typeof(Veldetro.Core.Lessons.Quiz), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Quiz;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Quiz = RequireReference<Veldetro.Core.Lessons.Quiz>(val, "Quiz");
        }
    }

    /// <summary>
    /// Id is both settable and inherited. KeyId, ItemId and Uuid are inherited too but have no
    /// setter, so Id is the only identifier that can be written through a descriptor.
    /// </summary>
    public class QuestionObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Id;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Id = RequireReference<System.String>(val, "Id");
        }
    }

    /// <summary>
    /// KeyId is read-only and hidden from input and output. Its final constructor argument is true,
    /// unlike ItemId and Uuid.
    /// </summary>
    public class QuestionObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).KeyId;
        }
    }

    /// <summary>
    /// ItemId is read-only, inherited and excluded from input and output. It is built exactly like
    /// Uuid.
    /// </summary>
    public class QuestionObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).ItemId;
        }
    }

    /// <summary>
    /// Uuid has no SetValue override, so its value can only be read through this descriptor.
    /// </summary>
    public class QuestionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties is a Dictionary&lt;string, object&gt;, readable only, and kept out of input
    /// and output like EventTags.
    /// </summary>
    public class QuestionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).EventProperties;
        }
    }

    /// <summary>
    /// The same shape as QuestionAnswerObjectDescriptor_EventTags_Property. Only the cast target
    /// and the error text differ.
    /// </summary>
    public class QuestionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).EventTags;
        }
    }

    /// <summary>
    /// Log is typed as IZLogger and is readable only. It is excluded from input and output.
    /// </summary>
    public class QuestionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Log;
        }
    }

    /// <summary>
    /// Context is settable but excluded from input and output, the same as on QuestionAnswer and
    /// Quiz.
    /// </summary>
    public class QuestionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public QuestionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Context;
        }

        /// <summary>
        /// The target cast runs first. RequireReference&lt;IZContext&gt; then handles val under the
        /// name "Context".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).Context = RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers GetAnswers as a Query with an empty parameter list and a declared return type of
    /// QuestionAnswer[].
    /// </summary>
    public class QuestionObjectDescriptor_GetAnswers_Method : ZMethodDescriptor
    {
        public QuestionObjectDescriptor_GetAnswers_Method(IZTypeMap typeMap) : base(typeMap, "GetAnswers", ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>() { }, typeof(Veldetro.Core.Lessons.QuestionAnswer[]), new System.Collections.Generic.HashSet<System.String>() { null }, null, false) {
        }

        /// <summary>
        /// The context and args values are not used. Any arguments passed are ignored, and the call
        /// goes straight to Question.GetAnswers() on the cast instance.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args)
        {
            return (o as Veldetro.Core.Lessons.Question ?? throw new System.NullReferenceException($"{o.GetType()} is not a Question")).GetAnswers();
        }
    }

    /// <summary>
    /// Registers Quiz under "Quiz" and "QuizInput", loading ten property descriptors and one
    /// method. Quiz has Title and Questions where Question has Heading, Body, CorrectAnswerId,
    /// Answers, QuizId and Quiz. The bookkeeping members are the same in both.
    /// </summary>
    public class QuizObjectDescriptor : ZObjectDescriptor
    {
        public QuizObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "Quiz", "QuizInput", typeof(Veldetro.Core.Lessons.Quiz), false, false, 0)
        {
            LoadProperty(new QuizObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new QuizObjectDescriptor_Questions_Property(typeMap));
            LoadProperty(new QuizObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new QuizObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new QuizObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new QuizObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new QuizObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new QuizObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new QuizObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new QuizObjectDescriptor_Context_Property(typeMap));
            LoadMethod(new QuizObjectDescriptor_GetQuestions_Method(typeMap));
        }
    }

    /// <summary>
    /// Title is a settable string whose final constructor argument is true, matching Question.Body.
    /// </summary>
    public class QuizObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Title;
        }

        /// <summary>
        /// Like Body, this setter uses `as`. A null or non-string val leaves Title null instead of
        /// raising an error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Title = val as System.String;
        }
    }

    /// <summary>
    /// Questions is the child collection of Quiz, with Cascade delete behaviour. Its
    /// ChildPropertyName "Quiz" is the name of the Quiz property on QuestionObjectDescriptor, which
    /// makes it the mirror of Question.Answers.
    /// </summary>
    public class QuizObjectDescriptor_Questions_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_Questions_Property(IZTypeMap typeMap) : base(typeMap, "Questions", "questions", typeof(System.Collections.Generic.List<Veldetro.Core.Lessons.Question>), null, new System.Collections.Generic.HashSet<System.String>() { null }, null, false) {
            IsSettable = true;
            ChildPropertyName = "Quiz";
            ChildDeleteBehavior = IZ.Core.Data.Attributes.ApiDeleteBehavior.Cascade;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Questions;
        }

        /// <summary>
        /// Replaces the entire Questions list reference. Each Question's Quiz and QuizId members
        /// are not updated by this setter.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Questions = RequireReference<System.Collections.Generic.List<Veldetro.Core.Lessons.Question>>(val, "Questions");
        }
    }

    /// <summary>
    /// The Quiz Id is settable and inherited, the same as Question.Id.
    /// </summary>
    public class QuizObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Id;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Id = RequireReference<System.String>(val, "Id");
        }
    }

    /// <summary>
    /// KeyId on Quiz is read-only and hidden. Like Question.KeyId, it passes true as its final
    /// constructor argument.
    /// </summary>
    public class QuizObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).KeyId;
        }
    }

    /// <summary>
    /// Read-only inherited ItemId, excluded from input and output.
    /// </summary>
    public class QuizObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).ItemId;
        }
    }

    /// <summary>
    /// Read-only inherited Uuid, excluded from input and output.
    /// </summary>
    public class QuizObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties has no setter and is excluded from input and output.
    /// </summary>
    public class QuizObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).EventProperties;
        }
    }

    /// <summary>
    /// EventTags has no setter and is excluded from input and output.
    /// </summary>
    public class QuizObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).EventTags;
        }
    }

    /// <summary>
    /// Log has no setter and is excluded from input and output.
    /// </summary>
    public class QuizObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Log;
        }
    }

    /// <summary>
    /// Context is settable but not part of input or output.
    /// </summary>
    public class QuizObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public QuizObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Context;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).Context = RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers GetQuestions as a parameterless Query returning Question[]. It sits beside the
    /// List-typed Questions property.
    /// </summary>
    public class QuizObjectDescriptor_GetQuestions_Method : ZMethodDescriptor
    {
        public QuizObjectDescriptor_GetQuestions_Method(IZTypeMap typeMap) : base(typeMap, "GetQuestions", ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>() { }, typeof(Veldetro.Core.Lessons.Question[]), new System.Collections.Generic.HashSet<System.String>() { null }, null, false) {
        }

        /// <summary>
        /// Ignores context and args and calls Quiz.GetQuestions() on the cast instance.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args)
        {
            return (o as Veldetro.Core.Lessons.Quiz ?? throw new System.NullReferenceException($"{o.GetType()} is not a Quiz")).GetQuestions();
        }
    }

    /// <summary>
    /// RecommendationKind uses the same string as both its name and its input name. It passes true
    /// as its sixth base argument, where the other object descriptors pass false, and it loads no
    /// properties or methods.
    /// </summary>
    public class RecommendationKindObjectDescriptor : ZObjectDescriptor
    {
        public RecommendationKindObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "RecommendationKind", "RecommendationKind", typeof(Veldetro.Core.Engagement.RecommendationKind), false, true, 0)
        {
        }
    }

    /// <summary>
    /// Registers Recommendation with thirteen properties and no methods. It includes Uuid and the
    /// event, log and context members, but no Id, KeyId or ItemId, unlike Question and Quiz.
    /// </summary>
    public class RecommendationObjectDescriptor : ZObjectDescriptor
    {
        public RecommendationObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "Recommendation", "RecommendationInput", typeof(Veldetro.Core.Engagement.Recommendation), false, false, 0)
        {
            LoadProperty(new RecommendationObjectDescriptor_ContentId_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_Kind_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_Path_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_Reason_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_Slot_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_PolicyVersion_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_Score_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new RecommendationObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// ContentId is a settable string, written through RequireReference like Heading.
    /// </summary>
    public class RecommendationObjectDescriptor_ContentId_Property : ZPropertyDescriptor
    {
        public RecommendationObjectDescriptor_ContentId_Property(IZTypeMap typeMap) : base(typeMap, "ContentId", "contentId", typeof(System.String), null, new System.Collections.Generic.HashSet<System.String>(), null, false) {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Engagement.Recommendation ?? throw new System.NullReferenceException($"{o.GetType()} is not a Recommendation")).ContentId;
        }

        /// <summary>
        /// The cast on o runs first, then RequireReference&lt;string&gt; handles val with the name
        /// "ContentId".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Engagement.Recommendation ?? throw new System.NullReferenceException($"{o.GetType()} is not a Recommendation")).ContentId = RequireReference<System.String>(val, "ContentId");
        }
    }
}
