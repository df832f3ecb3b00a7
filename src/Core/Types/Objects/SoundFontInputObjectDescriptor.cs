/*
 * Describes the SoundFontInput type to the type map under the name "SoundFontInput", with
 * "SoundFontInputInput" as its second name. The constructor registers thirteen property
 * descriptors, each built from the same type map, and loads no methods. The settable members come
 * first: Id, Name, InstrumentCategory, Visibility, License, DerivedFromFileId, OperationId and
 * Zones. After them come the members flagged inherited and ignored for input and output: Uuid, the
 * two event dictionaries, Log and Context.
 */
namespace Veldetro.Core.Types.Objects {
	using IZ.Core.Api;
	using IZ.Core.Api.Types;
	using IZ.Core.Data;
	using IZ.Core.Observability.Logging;
	using IZ.Core.Contexts;
	using Veldetro.Core.Songs;
	using Veldetro.Core.Synths;
	
	public class SoundFontInputObjectDescriptor : ZObjectDescriptor {
		 
		/// <summary>
		/// The false, false and 0 arguments match those passed by SoundFontObjectDescriptor.
		/// </summary>
		public SoundFontInputObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "SoundFontInput", "SoundFontInputInput", typeof(global::Veldetro.Core.Synths.SoundFontInput), false, false, 0) {
 			LoadProperty(new SoundFontInputObjectDescriptor_Id_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_Name_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_InstrumentCategory_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_Visibility_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_License_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_DerivedFromFileId_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_OperationId_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_Zones_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_Uuid_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_EventProperties_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_EventTags_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_Log_Property(typeMap));
 			LoadProperty(new SoundFontInputObjectDescriptor_Context_Property(typeMap));
		}
	}
}
