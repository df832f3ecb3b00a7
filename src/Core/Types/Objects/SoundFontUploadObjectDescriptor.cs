/*
 * Builds the descriptor that registers SoundFontUpload with the type map. It passes the type's
 * name, input name and CLR type to the base constructor, then loads one property descriptor per
 * exposed member. Each loaded descriptor casts its target to SoundFontUpload, and the Sample
 * descriptor carries a SoundFontSample.
 */
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using Serilog;
using IZ.Core.Api.Types;

using Veldetro.Core.Synths;
namespace Veldetro.Core.Types.Objects
{
	public class SoundFontUploadObjectDescriptor : ZObjectDescriptor {
		public SoundFontUploadObjectDescriptor(IZTypeMap typeMap)
			: base(typeMap,
			"SoundFontUpload",
			"SoundFontUploadInput",
			typeof(SoundFontUpload),
			false,
			false,
			0) {
			// The ten upload-specific members come first. Uuid, EventProperties, EventTags, Log
			// and Context follow, and each of these is flagged IsInherited by its own constructor.
			LoadProperty(new SoundFontUploadObjectDescriptor_UploadId_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_Kind_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_State_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_Sample_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_PackageId_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_SynthIds_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_ConversionReport_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_ConversionReportSha256_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_ConversionLosses_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_AcceptanceRequired_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new SoundFontUploadObjectDescriptor_Context_Property(typeMap));
		}
	}
}
