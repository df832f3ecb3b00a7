/*
 * Describes WebCamResolution under the names WebCamResolution and WebCamResolutionInput, and fills
 * that description with nine property descriptors, each built from the type map handed to this
 * constructor.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
public class WebCamResolutionObjectDescriptor: ZObjectDescriptor {
  public WebCamResolutionObjectDescriptor(IZTypeMap typeMap): base(typeMap, "WebCamResolution", "WebCamResolutionInput", typeof(Veldetro.Core.Users.WebCams.WebCamResolution), false, false, 0) {
    LoadProperty(new WebCamResolutionObjectDescriptor_Width_Property(typeMap));
    LoadProperty(new WebCamResolutionObjectDescriptor_Height_Property(typeMap));
    LoadProperty(new WebCamResolutionObjectDescriptor_RefreshNumerator_Property(typeMap));
    LoadProperty(new WebCamResolutionObjectDescriptor_RefreshDenominator_Property(typeMap));
    // The five properties loaded from here on are marked input-ignored, output-ignored and
    // inherited; the four loaded before them are only marked settable.
    LoadProperty(new WebCamResolutionObjectDescriptor_Uuid_Property(typeMap));
    LoadProperty(new WebCamResolutionObjectDescriptor_EventProperties_Property(typeMap));
    LoadProperty(new WebCamResolutionObjectDescriptor_EventTags_Property(typeMap));
    LoadProperty(new WebCamResolutionObjectDescriptor_Log_Property(typeMap));
    LoadProperty(new WebCamResolutionObjectDescriptor_Context_Property(typeMap));
  }
}
}
