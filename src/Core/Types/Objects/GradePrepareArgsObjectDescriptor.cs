/*
 * Builds the type-map description of GradePrepareArgs. The base constructor receives the name
 * GradePrepareArgs, the input name GradePrepareArgsInput and the CLR type, marked as neither
 * interface nor scalar. The body then loads twelve property descriptors, each built with the same
 * typeMap.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

using MessagePack;

using Veldetro.Core.Grading;

namespace Veldetro.Core.Types.Objects
{
	public partial class GradePrepareArgsObjectDescriptor
		: ZObjectDescriptor
	{
		public GradePrepareArgsObjectDescriptor(
			IZTypeMap typeMap
		)
			: base(
				typeMap,
				name: "GradePrepareArgs",
				inputName: "GradePrepareArgsInput",
				type: typeof(GradePrepareArgs),
				isInterface: false,
				isScalar: false
			)
		{
			// The first seven descriptors are settable and carry no ignore flags. The three id
			// setters use RequireReference, ExerciseKind and ExerciseSeed map null to None and 0,
			// and StageId and ChallengeId accept null.
			LoadProperty(new GradePrepareArgsObjectDescriptor_PracticeSessionId_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_ScoreId_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_ScorePartId_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_ExerciseKind_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_ExerciseSeed_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_StageId_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_ChallengeId_Property(typeMap));
			// The last five descriptors are each flagged ignored for input and output and
			// inherited; among them only Context is settable.
			LoadProperty(new GradePrepareArgsObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new GradePrepareArgsObjectDescriptor_Context_Property(typeMap));
		}
	}
}
