/*
 * Builds the type-map descriptor for InstrumentSynthFile. The base gets an output name, an input
 * name ending in Input and the CLR type, with both trailing flags false as for
 * InstrumentRegistration. The constructor then loads forty-three property descriptors and one
 * method descriptor, each built from the same typeMap. Properties come first and end with the
 * Uuid, EventProperties, EventTags, Log and Context group that the other descriptors also load,
 * and the GetPatchValues method descriptor is loaded last.
 */
using IZ.Core.Api.Types;
using Veldetro.Core.Synths;
#nullable enable

namespace Veldetro.Core.Types.Objects
{
    public class InstrumentSynthFileObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public InstrumentSynthFileObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstrumentSynthFile", "InstrumentSynthFileInput", typeof(InstrumentSynthFile), false, false)
        {
            // Several loaded names come in pairs that place an id before its object, such as
            // UserId with User, CanonicalAssetId with CanonicalAsset and PatchId with Patch.
            LoadProperty(new InstrumentSynthFileObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_User_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Visibility_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_UpdatedAt_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_DeletedAt_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Sha256_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_ByteLength_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_ReferencedSampleBytes_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_WebByteLength_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_SoundFontId_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_CanonicalAssetId_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_CanonicalAsset_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_EngineKind_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_FormatVersion_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_PatchId_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Patch_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_PatchValues_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_License_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_AttributionLine_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_PackageName_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_InstrumentCategory_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_FileName_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Extension_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_MidiPreset_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Bank_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_IsDrumKit_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Preset_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_KeyMin_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_KeyMax_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_VelocityMin_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_VelocityMax_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_WebId_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_RelativePath_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_ItemId_Property(typeMap));
            // This closing run of Uuid, EventProperties, EventTags, Log and Context matches the
            // last five properties loaded by InstrumentRegistrationObjectDescriptor, in the same
            // order.
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new InstrumentSynthFileObjectDescriptor_Context_Property(typeMap));
            // LoadMethod is called once, after every property, which makes this the only
            // descriptor in these files that registers a method as well as properties.
            LoadMethod(new InstrumentSynthFileObjectDescriptor_GetPatchValues_Method(typeMap));
        }
    }
}
