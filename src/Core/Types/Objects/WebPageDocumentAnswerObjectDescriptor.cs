/*
 * Registers WebPageDocumentAnswer with the type map under the name WebPageDocumentAnswer and the
 * input name WebPageDocumentAnswerInput. It then loads its eight property descriptors one after
 * another.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
    public class WebPageDocumentAnswerObjectDescriptor : ZObjectDescriptor
    {
        public WebPageDocumentAnswerObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageDocumentAnswer", "WebPageDocumentAnswerInput", typeof(WebPageDocumentAnswer), false, false, 0) {
            // Each descriptor is built with the typeMap given to this constructor. AnswerId,
            // Order, Text and Context are settable. Uuid, EventProperties, EventTags, Log and
            // Context are ignored for input and output.
            LoadProperty(new WebPageDocumentAnswerObjectDescriptor_AnswerId_Property(typeMap));
            LoadProperty(new WebPageDocumentAnswerObjectDescriptor_Order_Property(typeMap));
            LoadProperty(new WebPageDocumentAnswerObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new WebPageDocumentAnswerObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageDocumentAnswerObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageDocumentAnswerObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageDocumentAnswerObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageDocumentAnswerObjectDescriptor_Context_Property(typeMap));
        }
    }

}
