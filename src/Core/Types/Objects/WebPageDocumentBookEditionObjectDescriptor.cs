/*
 * Registers WebPageDocumentBookEdition with the type map under that name and the input name
 * WebPageDocumentBookEditionInput, and loads thirteen property descriptors. Eight describe edition
 * data, followed by the same five members the answer and AI disclosure descriptors carry: Uuid,
 * EventProperties, EventTags, Log and Context. Like those descriptors, it passes false, false and
 * 0 as the last base arguments.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
    public class WebPageDocumentBookEditionObjectDescriptor : ZObjectDescriptor
    {
        public WebPageDocumentBookEditionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageDocumentBookEdition", "WebPageDocumentBookEditionInput", typeof(WebPageDocumentBookEdition), false, false, 0) {
            // Every descriptor is created with the typeMap given to this constructor. Format and
            // SpecId are settable. A null Format becomes BookFormat.Unknown, while SpecId goes
            // through ZTypeDescriptor.RequireReference.
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_Format_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_SpecId_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_ContentDigest_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_PageCount_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_Isbn_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_ProposedPriceUsd_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_Files_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_PageHashes_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageDocumentBookEditionObjectDescriptor_Context_Property(typeMap));
        }
    }

}
