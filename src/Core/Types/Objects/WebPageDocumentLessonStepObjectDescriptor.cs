/*
 * Describes WebPages.WebPageDocumentLessonStep, the element type of a lesson's Steps list, to the
 * IZ type map under WebPageDocumentLessonStep and WebPageDocumentLessonStepInput. The constructor
 * loads eleven property descriptors. Six are the step's own settable members: StepId and PageId as
 * strings, Order and ChallengeRequirement as ints defaulting to 0, Challenges as a list of
 * WebPageDocumentChallenge, and Quiz as a single WebPageDocumentQuiz. The remaining five carry the
 * same names the lesson and extension descriptors load last. The setters use three conversions:
 * RequireReference for the strings and the challenge list, an int? unbox with a 0 fallback for the
 * two ints, and an as-cast for Quiz.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    public class WebPageDocumentLessonStepObjectDescriptor : ZObjectDescriptor
    {
        public WebPageDocumentLessonStepObjectDescriptor(IZTypeMap typeMap)
                   : base(typeMap, "WebPageDocumentLessonStep", "WebPageDocumentLessonStepInput", typeof(Veldetro.Core.WebPages.WebPageDocumentLessonStep), false, false, (byte)0x00)
        {
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_StepId_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_PageId_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_Order_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_ChallengeRequirement_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_Challenges_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_Quiz_Property(typeMap));
            // The five shared members follow the step's own six, matching the layout of the lesson
            // and extension descriptors.
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonStepObjectDescriptor_Context_Property(typeMap));
        }
    }
    public class WebPageDocumentLessonStepObjectDescriptor_StepId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentLessonStepObjectDescriptor_StepId_Property(IZTypeMap typeMap)
            : base(typeMap, "StepId", "stepId", typeof(string), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            // StepId keeps the base ignore and inherited flags and only turns on IsSettable.
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            return obj.StepId;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            // StepId stores what RequireReference<string> returns. Nothing here compares it with
            // the parent lesson's StepIds.
            obj.StepId = ZTypeDescriptor.RequireReference<string>(val, "StepId");
        }
    }
    public class WebPageDocumentLessonStepObjectDescriptor_PageId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentLessonStepObjectDescriptor_PageId_Property(IZTypeMap typeMap)
            : base(typeMap, "PageId", "pageId", typeof(string), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            // PageId is a settable string with no default value, handled exactly like StepId.
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            return obj.PageId;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            obj.PageId = ZTypeDescriptor.RequireReference<string>(val, "PageId");
        }
    }
    public class WebPageDocumentLessonStepObjectDescriptor_Order_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Order passes 0 as the base default, the same value SetValue falls back to when given
        /// null.
        /// </summary>
        public WebPageDocumentLessonStepObjectDescriptor_Order_Property(IZTypeMap typeMap)
            : base(typeMap, "Order", "order", typeof(int), 0, new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            return obj.Order;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            // The (int?) cast unboxes. A null val gives 0 through ??, and a boxed 3 gives 3. A
            // boxed long or a string throws InvalidCastException, so callers must supply an int.
            obj.Order = (int?)val ?? 0;
        }
    }
    public class WebPageDocumentLessonStepObjectDescriptor_ChallengeRequirement_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ChallengeRequirement repeats the shape of Order: an int with default 0, settable, and an
        /// empty set.
        /// </summary>
        public WebPageDocumentLessonStepObjectDescriptor_ChallengeRequirement_Property(IZTypeMap typeMap)
            : base(typeMap, "ChallengeRequirement", "challengeRequirement", typeof(int), 0, new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            return obj.ChallengeRequirement;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            // Same conversion as Order: a null val stores 0, a boxed 2 stores 2, and a value of
            // another numeric type throws InvalidCastException before the assignment.
            obj.ChallengeRequirement = (int?)val ?? 0;
        }
    }
    public class WebPageDocumentLessonStepObjectDescriptor_Challenges_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Challenges is a list of WebPageDocumentChallenge and, like the other list properties,
        /// passes the one-null set.
        /// </summary>
        public WebPageDocumentLessonStepObjectDescriptor_Challenges_Property(IZTypeMap typeMap)
            : base(typeMap, "Challenges", "challenges", typeof(List<Veldetro.Core.WebPages.WebPageDocumentChallenge>), default(object), new HashSet<string>() { null }, default(IApiAuthorize), false)
        {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            return obj.Challenges;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            // The whole challenge list is replaced by the RequireReference result. Nothing here
            // checks its length against ChallengeRequirement.
            obj.Challenges = ZTypeDescriptor.RequireReference<List<Veldetro.Core.WebPages.WebPageDocumentChallenge>>(val, "Challenges");
        }
    }
    public class WebPageDocumentLessonStepObjectDescriptor_Quiz_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Quiz is the only property in these descriptors that passes true as the last base
        /// constructor argument, and it uses the one-null set like the list properties.
        /// </summary>
        public WebPageDocumentLessonStepObjectDescriptor_Quiz_Property(IZTypeMap typeMap)
            : base(typeMap, "Quiz", "quiz", typeof(Veldetro.Core.WebPages.WebPageDocumentQuiz), default(object), new HashSet<string>() { null }, default(IApiAuthorize), true)
        {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            return obj.Quiz;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLessonStep ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLessonStep");
            // Quiz uses an as-cast instead of RequireReference. A null value and any value that is
            // not a WebPageDocumentQuiz both leave Quiz set to null, without throwing.
            obj.Quiz = val as Veldetro.Core.WebPages.WebPageDocumentQuiz;
        }
    }
}
