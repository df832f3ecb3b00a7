/*
 * Gives read and write access to the string QuestionAnswer.Id, with IsSettable and IsInherited set
 * and false as the last base argument.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Objects {
    public class QuestionAnswerObjectDescriptor_Id_Property: ZPropertyDescriptor {
        public QuestionAnswerObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"Id", "id", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).Id;
        }
        /// <summary>
        /// Passes val and the name Id to ZTypeDescriptor.RequireReference&lt;string&gt; and assigns
        /// the result; the cast throws NullReferenceException when o is null or is not a
        /// QuestionAnswer.
        /// </summary>
        public override void SetValue(object o, object val) {
          (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }
}
