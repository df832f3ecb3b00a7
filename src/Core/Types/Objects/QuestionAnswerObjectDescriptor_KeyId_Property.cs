/*
 * Read-only descriptor for the string QuestionAnswer.KeyId, set up like ItemId except that true is
 * passed as the last base argument.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Objects {
    public class QuestionAnswerObjectDescriptor_KeyId_Property: ZPropertyDescriptor {
        public QuestionAnswerObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"KeyId", "keyId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a QuestionAnswer.
            return (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).KeyId;
        }
    }
}
