/*
 * Read-only descriptor for the string QuestionAnswer.ItemId; the constructor sets IsInputIgnored,
 * IsOutputIgnored and IsInherited.
 */
using System;
using IZ.Core.Api.Types;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Objects {
    public class QuestionAnswerObjectDescriptor_ItemId_Property: ZPropertyDescriptor {
        public QuestionAnswerObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap,"ItemId", "itemId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o) {
            // Throws NullReferenceException when o is null or is not a QuestionAnswer; no SetValue
            // is overridden.
            return (o as QuestionAnswer ?? throw new NullReferenceException($"{o.GetType()} is not a QuestionAnswer")).ItemId;
        }
    }
}
