/*
 * Builds the type-map description of SeoMessageInput under the name "SeoMessageInput", with
 * "SeoMessageInputInput" as its second name. It fills the description with one property descriptor
 * per member, each built from the same typeMap.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor : ZObjectDescriptor {
	/// <summary>
	/// Registers eleven descriptors in this order: the six message fields MessageId through Url,
	/// then Uuid, EventProperties, EventTags, Log and Context, which their own classes flag as
	/// ignored on input and output.
	/// </summary>
	public SeoMessageInputObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "SeoMessageInput", "SeoMessageInputInput", typeof(Veldetro.Core.Analytics.SeoMessageInput), false, false, 0) {
		LoadProperty(new SeoMessageInputObjectDescriptor_MessageId_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_Date_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_Title_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_Category_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_Summary_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_Url_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_Uuid_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_EventProperties_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_EventTags_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_Log_Property(typeMap));
		LoadProperty(new SeoMessageInputObjectDescriptor_Context_Property(typeMap));
	}
}
}
