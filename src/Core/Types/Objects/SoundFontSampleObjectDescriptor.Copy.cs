/*
 * Builds the descriptor that registers SoundFontSample with the type map. The base constructor
 * receives the type's name, its input name and the CLR type, and the body then hands LoadProperty
 * one property descriptor per exposed member. Every property class created here casts its target
 * object to SoundFontSample.
 */
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using Serilog;
using IZ.Core.Api.Types;

using Veldetro.Core.Synths;
namespace Veldetro.Core.Types.Objects
{
	public class SoundFontSampleObjectDescriptor : ZObjectDescriptor {
		public SoundFontSampleObjectDescriptor(IZTypeMap typeMap)
			: base(typeMap,
			"SoundFontSample",
			"SoundFontSampleInput",
			typeof(SoundFontSample),
			false,
			false,
			0) {
			// The sample's own members are loaded first: loop points, asset and source
			// identifiers, channel, link and timestamps. From Id onward, each descriptor's own
			// constructor flags it IsInherited.
			LoadProperty(new SoundFontSampleObjectDescriptor_LoopStart_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_LoopEnd_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_AssetId_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_SourceFileId_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_SourceSampleIndex_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_Channel_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_LinkedSampleId_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_CreatedAt_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_UpdatedAt_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_DeletedAt_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_ItemId_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new SoundFontSampleObjectDescriptor_Context_Property(typeMap));
		}
	}
}
