/*
 * Describes WebPageAction under the names WebPageAction and WebPageActionInput by loading
 * twenty-three property descriptors, each created with the type map passed in. The member
 * descriptors unwrap their target with an as-cast and throw NullReferenceException naming the
 * runtime type when given anything else. On the settable ones, required strings and objects go
 * through ZTypeDescriptor.RequireReference, optional ones are taken with as-casts that turn bad
 * input into null, and plain numbers and enums fall back to a fixed value when given null.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor: ZObjectDescriptor {
  public WebPageActionObjectDescriptor(IZTypeMap typeMap): base(typeMap, "WebPageAction", "WebPageActionInput", typeof(Veldetro.Core.WebPages.WebPageAction), false, false, 0) {
    LoadProperty(new WebPageActionObjectDescriptor_Id_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_Title_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_Url_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_Order_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_ActionType_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_Preview_Property(typeMap));
    // FileSizeBytes, like PageCount later, is a nullable number, so a null written to it stays
    // null instead of becoming zero.
    LoadProperty(new WebPageActionObjectDescriptor_FileSizeBytes_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_Flags_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_FlagVal_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_CoinCost_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_FileId_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_FileVersionId_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_DesignId_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_PageCount_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_Section_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_SectionId_Property(typeMap));
    // KeyId and ItemId, like Uuid after them, are loaded as descriptors without a setter override,
    // flagged inherited and ignored for input and output.
    LoadProperty(new WebPageActionObjectDescriptor_KeyId_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_ItemId_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_Uuid_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_EventProperties_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_EventTags_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_Log_Property(typeMap));
    LoadProperty(new WebPageActionObjectDescriptor_Context_Property(typeMap));
  }
}
}
