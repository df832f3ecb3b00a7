/*
 * Gives read and write access to QuestionAnswer.Question, typed Question, with only IsSettable
 * set; the string QuestionId has its own descriptor.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Objects {
    public class QuestionAnswerObjectDescriptor_Question_Property: ZPropertyDescriptor {
        public QuestionAnswerObjectDescriptor_Question_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"Question", "question", typeof(Question), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).Question;
        }
        /// <summary>
        /// Assigns the result of ZTypeDescriptor.RequireReference&lt;Question&gt; for val and the
        /// name Question; the cast throws NullReferenceException when o is null or is not a
        /// QuestionAnswer.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).Question = ZTypeDescriptor.RequireReference<Question>(val, "Question");
        }
    }
}
