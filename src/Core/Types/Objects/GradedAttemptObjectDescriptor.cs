/*
 * Builds the type-map description of GradedAttempt. The base constructor receives the name
 * GradedAttempt, the input name GradedAttemptInput and the CLR type, marked as neither interface
 * nor scalar. The body then calls LoadProperty 49 times, each with a newly constructed descriptor
 * that shares this typeMap. Because each call creates its own instance, no descriptor object is
 * shared with GradePrepareArgsObjectDescriptor, even where the property names match.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;

using MessagePack;

using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Types;

using Veldetro.Core;

namespace Veldetro.Core.Types.Objects
{
	public partial class GradedAttemptObjectDescriptor
		: ZObjectDescriptor
	{
		public GradedAttemptObjectDescriptor(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: "GradedAttempt",
				inputName: "GradedAttemptInput",
				type: typeof(GradedAttempt),
				isInterface: false,
				isScalar: false
			)
		{
			// The four ExpectedScorePart descriptors differ in flags. ExpectedScorePart is ignored
			// for both input and output; ExpectedScorePartId and ExpectedScorePartScoreId are
			// ignored only for input; ExpectedScorePartScore carries no ignore flag. All four are
			// settable and non-nullable.
			LoadProperty(new GradedAttemptObjectDescriptor_ExpectedScorePart_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_ExpectedScorePartId_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_ExpectedScorePartScoreId_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_ExpectedScorePartScore_Property(typeMap));
			// UserScoreSessionId, ClientAttemptId and PayloadDigest are nullable strings whose
			// setters use an as-cast, so a non-string value clears them to null rather than
			// throwing.
			LoadProperty(new GradedAttemptObjectDescriptor_UserScoreSessionId_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_ClientAttemptId_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_PayloadDigest_Property(typeMap));
			// Of the property descriptors defined alongside this one, only Points sets
			// IsObservable. Its setter needs a boxed ulong: null stores 0, while a boxed int 5
			// throws InvalidCastException.
			LoadProperty(new GradedAttemptObjectDescriptor_Points_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Score_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_FeedbackPassingLevel_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Stars_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Accuracy_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Timing_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Dynamics_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_TimingAttack_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_TimingRelease_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_NotesHit_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_NoteCount_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_NotesExtra_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Minutes_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_PlayedNotes_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Staves_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Options_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_BeatRange_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_MeasureRange_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_DifficultyMult_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_AllMarks_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Skill_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Focus_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Difficulty_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_KeyName_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_SongGenre_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_IsTimeComplete_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_IsAttemptComplete_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_IsTimePreRoll_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Timer_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_HasPendingDrillDown_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_ScoreHistories_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_GradedChildren_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_IsRepeat_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_CreatedAt_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_ItemId_Property(typeMap));
			// The closing Uuid, EventProperties, EventTags, Log and Context entries use the same
			// names as the last five entries loaded for GradePrepareArgs.
			LoadProperty(new GradedAttemptObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new GradedAttemptObjectDescriptor_Context_Property(typeMap));
		}
	}
}
