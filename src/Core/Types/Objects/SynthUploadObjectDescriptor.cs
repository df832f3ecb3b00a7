/*
 * Builds the type-map description of SynthUpload. The base constructor receives the names
 * "SynthUpload" and "SynthUploadInput" together with the model type, and the constructor then
 * loads sixteen property descriptors and one method descriptor, GetSynth, all created with the
 * same typeMap. The list places each id property next to the object property of the same name
 * (SynthId and Synth, UserId and User, AssetId and Asset). After those pairs come the timestamps,
 * further ids, and the flagged Uuid, EventProperties, EventTags, Log and Context members.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
   public class SynthUploadObjectDescriptor : ZObjectDescriptor
   {
      public SynthUploadObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "SynthUpload", "SynthUploadInput", typeof(Veldetro.Core.Synths.SynthUpload), false, false, (byte)0)
      {
         LoadProperty(new SynthUploadObjectDescriptor_SynthId_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_Synth_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_UserId_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_User_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_AssetId_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_Asset_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_CreatedAt_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_DeletedAt_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_Id_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_KeyId_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_ItemId_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_Uuid_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_EventProperties_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_EventTags_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_Log_Property(typeMap));
         LoadProperty(new SynthUploadObjectDescriptor_Context_Property(typeMap));
         LoadMethod(new SynthUploadObjectDescriptor_GetSynth_Method(typeMap));
      }
   }
}
