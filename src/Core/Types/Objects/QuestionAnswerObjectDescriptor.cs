/*
 * Registers QuestionAnswer with the type map under the name QuestionAnswer and the second name
 * QuestionAnswerInput. It then loads eleven property descriptors, each given the shared typeMap,
 * in the order written.
 */
using Veldetro.Core.Lessons;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects {
    public class QuestionAnswerObjectDescriptor: ZObjectDescriptor {

        /// <summary>
        /// The Text, QuestionId, Question and Id descriptors write by passing val to
        /// ZTypeDescriptor.RequireReference rather than through an as cast, so a wrong-typed value
        /// is not silently turned into null the way PracticeBeginArgs string setters do. A new
        /// member needs its own descriptor class and a LoadProperty call here.
        /// </summary>
        public QuestionAnswerObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "QuestionAnswer", "QuestionAnswerInput", typeof(QuestionAnswer), false, false, 0) {
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_QuestionId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_Question_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.QuestionAnswerObjectDescriptor_Context_Property(typeMap));
        }
    }
}
