/*
 * Gives read and write access to the string QuestionAnswer.QuestionId, with only IsSettable set
 * and false as the last base argument.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Objects {
    public class QuestionAnswerObjectDescriptor_QuestionId_Property: ZPropertyDescriptor {
        public QuestionAnswerObjectDescriptor_QuestionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"QuestionId", "questionId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).QuestionId;
        }
        /// <summary>
        /// Passes val and the name QuestionId to ZTypeDescriptor.RequireReference&lt;string&gt;,
        /// unlike the as cast used for the string ids on PracticeBeginArgs.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).QuestionId = ZTypeDescriptor.RequireReference<string>(val, "QuestionId");
        }
    }
}
