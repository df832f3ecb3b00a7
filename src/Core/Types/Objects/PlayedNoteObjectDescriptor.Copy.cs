/*
 * Builds the type-map descriptor for PlayedNote by registering one property descriptor per exposed
 * member. The constructor passes the shared typeMap to the base descriptor, together with the name
 * PlayedNote (given twice) and the CLR type. It then creates fourteen property descriptors, each
 * built with the same typeMap, and hands each to LoadProperty in the order written.
 */
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Sounds.Notes;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects {
    public class PlayedNoteObjectDescriptor: ZObjectDescriptor {

        /// <summary>
        /// Every PlayedNote property descriptor is created only in this list, so a new member needs
        /// its own descriptor class and a LoadProperty call added here, or this descriptor never
        /// loads it.
        /// </summary>
        public PlayedNoteObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PlayedNote", "PlayedNote", typeof(PlayedNote), false, false, 0) {
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_Td_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_Pitch_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_GradedNote_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_GradedNoteId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_ExtraMark_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_ExtraMarkId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.PlayedNoteObjectDescriptor_Context_Property(typeMap));
        }
    }
}
