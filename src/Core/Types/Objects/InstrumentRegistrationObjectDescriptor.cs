/*
 * Builds the type-map descriptor for InstrumentRegistration by passing the base an output name, an
 * input name ending in Input and the CLR type, then loading one descriptor for each property class
 * declared in the companion properties file.
 */
using IZ.Core.Api.Types;
using Veldetro.Core.Users.Instruments;
#nullable enable

namespace Veldetro.Core.Types.Objects
{
    public class InstrumentRegistrationObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Both trailing flags are false here, whereas InstrumentCategoryObjectDescriptor passes
        /// true for the last one.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstrumentRegistration", "InstrumentRegistrationInput", typeof(InstrumentRegistration), false, false)
        {
            // The sixteen LoadProperty calls follow the order in which the property classes are
            // declared, and each new descriptor gets the same typeMap this constructor received.
            LoadProperty(new InstrumentRegistrationObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_Disambiguator_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_InstrumentCategory_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_Volume_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_DeviceCategory_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_SampleRate_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_NumChannels_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_Latency_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_DeviceKey_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new InstrumentRegistrationObjectDescriptor_Context_Property(typeMap));
        }
    }
}
