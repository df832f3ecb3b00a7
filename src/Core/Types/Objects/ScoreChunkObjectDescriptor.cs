/*
 * Builds the type-map description of ScoreChunk, named "ScoreChunk" with "ScoreChunkInput" as its
 * second name, by loading one property descriptor per member. The constructor builds 32
 * descriptors from the same typeMap and registers each through LoadProperty in the order listed.
 * Each shown ScoreChunk descriptor casts its target to ScoreChunk and throws
 * NullReferenceException for any other type.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Api;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Types.Objects
{
    public class ScoreChunkObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The base call passes the type's own name and an input name and leaves the last two
        /// arguments at default. ScoreArrangementKind, by contrast, passes false and true in those
        /// places.
        /// </summary>
        public ScoreChunkObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "ScoreChunk", "ScoreChunkInput", typeof(ScoreChunk), default    , default)
        {
            LoadProperty(new ScoreChunkObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_ChunkIdx_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_PatternId_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_Pattern_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_IntroVoice_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_MelodyIntroVoice_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_IntroMarks_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_FlagVal_Property(typeMap));
            // Marks is the descriptor whose constructor sets ChildPropertyName to "Chunk" and
            // ApiDeleteBehavior.Cascade.
            LoadProperty(new ScoreChunkObjectDescriptor_Marks_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_NoteCount_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_SegmentId_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_Segment_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_PlayableIndex_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_PracticeScorePart_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_PlayableHeading_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_PlayableId_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_ChunkCount_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_MeasureRange_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_Popularity_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_Difficulty_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_PracticeKeySignatures_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_ConstrainOnset_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_ItemId_Property(typeMap));
            // The last five names, Uuid through Context, match members that Recommendation also
            // exposes. ScoreChunk gets its own descriptor classes for them.
            LoadProperty(new ScoreChunkObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ScoreChunkObjectDescriptor_Context_Property(typeMap));
        }
    }
}
