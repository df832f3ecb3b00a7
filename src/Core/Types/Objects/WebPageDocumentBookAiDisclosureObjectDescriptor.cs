/*
 * Registers WebPageDocumentBookAiDisclosure with the type map under that name and the input name
 * WebPageDocumentBookAiDisclosureInput. It then loads its eight property descriptors in the order
 * listed.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
    public class WebPageDocumentBookAiDisclosureObjectDescriptor : ZObjectDescriptor
    {
        public WebPageDocumentBookAiDisclosureObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageDocumentBookAiDisclosure", "WebPageDocumentBookAiDisclosureInput", typeof(WebPageDocumentBookAiDisclosure), false, false, 0) {
            // Text, Images and Translations all describe BookAiUse values, and each turns a null
            // set into BookAiUse.None. Uuid, EventProperties, EventTags, Log and Context are
            // ignored for input and output. Of those five, only Context is settable.
            LoadProperty(new WebPageDocumentBookAiDisclosureObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new WebPageDocumentBookAiDisclosureObjectDescriptor_Images_Property(typeMap));
            LoadProperty(new WebPageDocumentBookAiDisclosureObjectDescriptor_Translations_Property(typeMap));
            LoadProperty(new WebPageDocumentBookAiDisclosureObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageDocumentBookAiDisclosureObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageDocumentBookAiDisclosureObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageDocumentBookAiDisclosureObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageDocumentBookAiDisclosureObjectDescriptor_Context_Property(typeMap));
        }
    }

}
