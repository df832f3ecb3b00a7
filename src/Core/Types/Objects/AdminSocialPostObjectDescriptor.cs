/*
 * Builds the type-system description of Veldetro.Core.Analytics.AdminSocialPost. The constructor
 * hands the base ZObjectDescriptor the type map, the names AdminSocialPost and
 * AdminSocialPostInput, and the CLR type. It then registers 33 property descriptors one after
 * another. Property descriptors such as the Board one carry a field's name, its camel-case name
 * and its CLR type, and read or write that field on an AdminSocialPost passed in as object. The
 * class keeps no state of its own, so a caller only has to construct it with an IZTypeMap.
 */
using Microsoft.Extensions.DependencyInjection;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
	{
		/// <summary>
		/// The base constructor runs before any LoadProperty call, and the same typeMap instance
		/// goes to the base and to every property descriptor below, so all of them share one map.
		/// </summary>
		public AdminSocialPostObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AdminSocialPost", "AdminSocialPostInput",  typeof(Veldetro.Core.Analytics.AdminSocialPost), false, false, 0)
		{
			// The calls run in the listed order inside the constructor. A new field needs its own
			// property descriptor class and a LoadProperty call here to join this descriptor.
			LoadProperty(new AdminSocialPostObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_Platform_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_State_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_PageId_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_PageTitle_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_Board_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_Title_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_Description_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_PreviewHtml_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_ImagePath_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_LinkUrl_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_SourceText_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_DraftNote_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_RedraftCount_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_RedraftMessage_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_ScheduledAt_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_PostedAt_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_ExternalId_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_PostedUrl_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_DraftVersion_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_DraftEditedBy_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_DraftEditedAt_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_DecidedBy_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_DecidedAt_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_DecisionReason_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_Error_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_CreatedAt_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_Cursor_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new AdminSocialPostObjectDescriptor_Context_Property(typeMap));
		}
	}
}
