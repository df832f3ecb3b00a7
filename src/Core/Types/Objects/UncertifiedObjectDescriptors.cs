/*
 * Registers three score and scoring types with the IZ type map as object descriptors that carry no
 * properties. Each constructor only forwards the type map, the type's name twice, its CLR type and
 * fixed flag values to ZObjectDescriptor.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
namespace Veldetro.Core.Types.Objects {
	#region ObjectDescriptors
	#region ScoreVersionSourceKind
	#region ScoreVersionSourceKindObjectDescriptor
	public class ScoreVersionSourceKindObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// Unlike the input descriptors that fill themselves with LoadProperty calls, these pass
		/// true as the fifth base argument and load no properties, so the descriptor stands for the
		/// type as a whole.
		/// </summary>
		public ScoreVersionSourceKindObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "ScoreVersionSourceKind", "ScoreVersionSourceKind", typeof(ScoreVersionSourceKind), false, true, 0) {
		}
	}
	#endregion
	#endregion
	#region ScoreVersionState
	#region ScoreVersionStateObjectDescriptor
	public class ScoreVersionStateObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// Same construction as ScoreVersionSourceKind: identical public and second name, false
		/// then true for the two flags, and 0 for the last argument.
		/// </summary>
		public ScoreVersionStateObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "ScoreVersionState", "ScoreVersionState", typeof(ScoreVersionState), false, true, 0) {
		}
	}
	#endregion
	#endregion
	#region ScoringOutcome
	#region ScoringOutcomeObjectDescriptor
	public class ScoringOutcomeObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// Built exactly like the two descriptors above, differing only in the name and CLR type
		/// passed.
		/// </summary>
		public ScoringOutcomeObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "ScoringOutcome", "ScoringOutcome", typeof(ScoringOutcome), false, true, 0) {
		}
	}
	#endregion
	#endregion
	#endregion
}
