/*
 * Gives read and write access to the string QuestionAnswer.Text, with only IsSettable set and
 * false as the last base argument.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Objects {
    public class QuestionAnswerObjectDescriptor_Text_Property: ZPropertyDescriptor {
        public QuestionAnswerObjectDescriptor_Text_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"Text", "text", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).Text;
        }
        /// <summary>
        /// Passes val and the name Text to ZTypeDescriptor.RequireReference&lt;string&gt; and
        /// assigns the result, rather than turning a non-string val into null through an as cast.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).Text = ZTypeDescriptor.RequireReference<string>(val, "Text");
        }
    }
}
