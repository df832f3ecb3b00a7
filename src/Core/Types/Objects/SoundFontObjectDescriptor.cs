/*
 * Describes the SoundFont type to the type map under the name "SoundFont". Its second name,
 * "SoundFontInput", is the same string SoundFontInputObjectDescriptor uses as its first name. The
 * constructor registers twenty-five property descriptors and then two method descriptors, GetZones
 * and GetFile, each built from the same type map. The user, naming, licensing, timestamp, file,
 * digest and zone descriptors are loaded first. The Id, KeyId, ItemId, Uuid, event, Log and
 * Context descriptors come after Zones.
 */
namespace Veldetro.Core.Types.Objects {
	using IZ.Core.Api;
	using IZ.Core.Api.Types;
	using IZ.Core.Data;
	using IZ.Core.Observability.Logging;
	using IZ.Core.Contexts;
	using Veldetro.Core.Songs;
	using Veldetro.Core.Synths;
	using Veldetro.Core.Users;
	
	public class SoundFontObjectDescriptor : ZObjectDescriptor {
		 
		/// <summary>
		/// The false, false and 0 arguments match those given by SoundFontInputObjectDescriptor.
		/// This descriptor differs by also loading methods.
		/// </summary>
		public SoundFontObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "SoundFont", "SoundFontInput", typeof(global::Veldetro.Core.Synths.SoundFont), false, false, 0) {
 			LoadProperty(new SoundFontObjectDescriptor_UserId_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_User_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_Name_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_License_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_AttributionLine_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_InstrumentCategory_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_Visibility_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_CreatedAt_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_UpdatedAt_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_DeletedAt_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_FileId_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_File_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_PublishedAt_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_ContentDigest_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_DerivedFromFileId_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_OperationId_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_Zones_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_Id_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_KeyId_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_ItemId_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_Uuid_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_EventProperties_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_EventTags_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_Log_Property(typeMap));
 			LoadProperty(new SoundFontObjectDescriptor_Context_Property(typeMap));
 			// Method descriptors are loaded only after every property descriptor, and these two
 			// are the only methods.
 			LoadMethod(new SoundFontObjectDescriptor_GetZones_Method(typeMap));
 			LoadMethod(new SoundFontObjectDescriptor_GetFile_Method(typeMap));
		}
	}
}
