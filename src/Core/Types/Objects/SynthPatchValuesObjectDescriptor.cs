/*
 * Builds the type-map description of SynthPatchValues. The base constructor receives the names
 * "SynthPatchValues" and "SynthPatchValuesInput", and the constructor then loads nine property
 * descriptors, each created with the same typeMap. Four are ordinary settable members
 * (SchemaVersion, Name, Dx7NameBytes and Values). The other five (Uuid, EventProperties,
 * EventTags, Log and Context) are flagged input-ignored, output-ignored and inherited.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchValuesObjectDescriptor : ZObjectDescriptor
   {
      public SynthPatchValuesObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "SynthPatchValues", "SynthPatchValuesInput", typeof(Veldetro.Core.Synths.SynthPatchValues), false, false, (byte)0)
      {
         LoadProperty(new SynthPatchValuesObjectDescriptor_SchemaVersion_Property(typeMap));
         LoadProperty(new SynthPatchValuesObjectDescriptor_Name_Property(typeMap));
         LoadProperty(new SynthPatchValuesObjectDescriptor_Dx7NameBytes_Property(typeMap));
         LoadProperty(new SynthPatchValuesObjectDescriptor_Values_Property(typeMap));
         LoadProperty(new SynthPatchValuesObjectDescriptor_Uuid_Property(typeMap));
         LoadProperty(new SynthPatchValuesObjectDescriptor_EventProperties_Property(typeMap));
         LoadProperty(new SynthPatchValuesObjectDescriptor_EventTags_Property(typeMap));
         LoadProperty(new SynthPatchValuesObjectDescriptor_Log_Property(typeMap));
         LoadProperty(new SynthPatchValuesObjectDescriptor_Context_Property(typeMap));
      }
   }
}
