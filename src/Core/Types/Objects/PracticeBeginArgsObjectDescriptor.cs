/*
 * Registers PracticeBeginArgs with the type map. The base call gets the name PracticeBeginArgs, a
 * second name PracticeBeginArgsInput and the CLR type. The constructor then loads nine property
 * descriptors, each built with the same typeMap, in the order written.
 */
using Veldetro.Core.Grading;
using Veldetro.Core.Songs;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects {
    public class PracticeBeginArgsObjectDescriptor: ZObjectDescriptor {

        /// <summary>
        /// Of the nine, InstrumentType, InstrumentId, PracticePlanId, Review and Context override
        /// SetValue, while Uuid, EventProperties, EventTags and Log only override GetValue. A new
        /// member needs its own descriptor class and a LoadProperty call here.
        /// </summary>
        public PracticeBeginArgsObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PracticeBeginArgs", "PracticeBeginArgsInput", typeof(PracticeBeginArgs), false, false, 0) {
            LoadProperty(new Veldetro.Core.Types.Objects.PracticeBeginArgsObjectDescriptor_InstrumentType_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PracticeBeginArgsObjectDescriptor_InstrumentId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PracticeBeginArgsObjectDescriptor_PracticePlanId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PracticeBeginArgsObjectDescriptor_Review_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PracticeBeginArgsObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PracticeBeginArgsObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PracticeBeginArgsObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PracticeBeginArgsObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PracticeBeginArgsObjectDescriptor_Context_Property(typeMap));
        }
    }
}
