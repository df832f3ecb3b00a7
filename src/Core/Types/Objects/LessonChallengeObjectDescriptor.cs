/*
 * Describes LessonChallenge to the IZ type map. Seventeen ZPropertyDescriptor subclasses each read
 * one LessonChallenge member through a guarded downcast, and fifteen of them also write it.
 * LessonChallengeObjectDescriptor then registers them, plus further descriptors for Id, KeyId,
 * ItemId, Uuid, EventProperties, EventTags, Log and Context, through LoadProperty in a fixed
 * order. Setters convert the value in three ways: reference members go through RequireReference;
 * non-nullable value members unbox with a fixed fallback when val is null; nullable members use an
 * `as` test that turns a mismatched type into null. None of the seventeen sets IsInherited.
 */
namespace Veldetro.Core.Types.Objects {


/// <summary>
/// Settable string, visible to input and output. SetValue passes the value through RequireReference
/// under the name "PlayableId".
/// </summary>
public class LessonChallengeObjectDescriptor_PlayableId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_PlayableId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PlayableId", "playableId", typeof(string), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	// Non-LessonChallenge objects give a NullReferenceException naming their runtime type. A null
	// o fails while evaluating o.GetType() for that message.
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).PlayableId;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).PlayableId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "PlayableId");
	}
}
public class LessonChallengeObjectDescriptor_InstrumentType_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	/// <summary>
	/// Enum-typed member with a null default slot. Its SetValue supplies its own fallback for null
	/// instead of relying on that slot.
	/// </summary>
	public LessonChallengeObjectDescriptor_InstrumentType_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstrumentType", "instrumentType", typeof(Veldetro.Core.Songs.InstrumentType), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).InstrumentType;
	}
	
	/// <summary>
	/// A null val becomes InstrumentType.Unknown before the unboxing cast. A non-null val must be a
	/// boxed InstrumentType or a box of exactly the enum's underlying integral type; anything else
	/// throws InvalidCastException.
	/// </summary>
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).InstrumentType = (Veldetro.Core.Songs.InstrumentType)(val ?? Veldetro.Core.Songs.InstrumentType.Unknown);
	}
}
/// <summary>
/// Read-only and ignored for input and output. It is typed as PlayableIdentifier, unlike the
/// PlayableId string above.
/// </summary>
public class LessonChallengeObjectDescriptor_PlayId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_PlayId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PlayId", "playId", typeof(Veldetro.Core.Songs.Scores.Playables.PlayableIdentifier), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).PlayId;
	}
}
/// <summary>
/// Settable string with an empty tag set, whereas the JumpSpan descriptor with the same name
/// carries "Full".
/// </summary>
public class LessonChallengeObjectDescriptor_ScorePartScoreId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_ScorePartScoreId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(string), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).ScorePartScoreId;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).ScorePartScoreId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
	}
}
/// <summary>
/// Unlike its JumpSpan counterpart, this Score reference is settable without being ignored for
/// input or output.
/// </summary>
public class LessonChallengeObjectDescriptor_ScorePartScore_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_ScorePartScore_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof(Veldetro.Core.Songs.Scores.Score), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).ScorePartScore;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).ScorePartScore = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
	}
}
/// <summary>
/// A settable ScorePart reference ignored for both input and output. It matches the JumpSpan
/// descriptor of the same name except that IsInherited is not set.
/// </summary>
public class LessonChallengeObjectDescriptor_ScorePart_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_ScorePart_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePart", "scorePart", typeof(Veldetro.Core.Songs.Scores.ScorePart), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).ScorePart;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).ScorePart = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
	}
}
/// <summary>
/// Settable string id, visible to input and output, assigned through RequireReference.
/// </summary>
public class LessonChallengeObjectDescriptor_ScorePartId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_ScorePartId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartId", "scorePartId", typeof(string), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).ScorePartId;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).ScorePartId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
	}
}
/// <summary>
/// Passes a boxed 0u as the default slot, the same 0u that SetValue uses when val is null.
/// </summary>
public class LessonChallengeObjectDescriptor_MinRewardCoins_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_MinRewardCoins_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MinRewardCoins", "minRewardCoins", typeof(uint), (uint)(System.UInt32)0, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).MinRewardCoins;
	}
	
	/// <summary>
	/// The unboxing cast needs a boxed uint. For example, a boxed int 5 throws InvalidCastException
	/// even though 5 fits in a uint, while null stores 0.
	/// </summary>
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).MinRewardCoins = (uint)(val ?? (uint)(System.UInt32)0);
	}
}
/// <summary>
/// Same uint shape as MinRewardCoins. Each descriptor stores its own value and neither compares it
/// with the other.
/// </summary>
public class LessonChallengeObjectDescriptor_MaxRewardCoins_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_MaxRewardCoins_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MaxRewardCoins", "maxRewardCoins", typeof(uint), (uint)(System.UInt32)0, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).MaxRewardCoins;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).MaxRewardCoins = (uint)(val ?? (uint)(System.UInt32)0);
	}
}
/// <summary>
/// Nullable uint with a null default slot and a last constructor argument of true, as with
/// StartingLevel.
/// </summary>
public class LessonChallengeObjectDescriptor_MaxAttempts_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_MaxAttempts_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MaxAttempts", "maxAttempts", typeof(uint?), null, new System.Collections.Generic.HashSet<string>() {  }, null,true) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).MaxAttempts;
	}
	
	/// <summary>
	/// `val as uint?` keeps a boxed uint and gives null for null or any other type. A boxed int 3
	/// is therefore stored as null rather than 3, with no exception.
	/// </summary>
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).MaxAttempts = val as uint?;
	}
}
/// <summary>
/// Non-nullable SkillLevel, unlike StartingLevel below, so its setter needs a fallback for null.
/// </summary>
public class LessonChallengeObjectDescriptor_PassingLevel_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_PassingLevel_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PassingLevel", "passingLevel", typeof(Veldetro.Core.Skills.Levels.SkillLevel), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).PassingLevel;
	}
	
	/// <summary>
	/// Null maps to SkillLevel.TotalBeginner. Any other value must unbox to SkillLevel or its exact
	/// underlying type, otherwise InvalidCastException is thrown.
	/// </summary>
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).PassingLevel = (Veldetro.Core.Skills.Levels.SkillLevel)(val ?? Veldetro.Core.Skills.Levels.SkillLevel.TotalBeginner);
	}
}
/// <summary>
/// Nullable SkillLevel with a last constructor argument of true; leaving it null is a distinct
/// state from any level.
/// </summary>
public class LessonChallengeObjectDescriptor_StartingLevel_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_StartingLevel_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "StartingLevel", "startingLevel", typeof(Veldetro.Core.Skills.Levels.SkillLevel?), null, new System.Collections.Generic.HashSet<string>() {  }, null,true) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).StartingLevel;
	}
	
	/// <summary>
	/// A value of the wrong type silently becomes null here, whereas PassingLevel's cast throws for
	/// the same input.
	/// </summary>
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).StartingLevel = val as Veldetro.Core.Skills.Levels.SkillLevel?;
	}
}
/// <summary>
/// The only descriptor in this file that sets IsOutputIgnored without IsInputIgnored.
/// </summary>
public class LessonChallengeObjectDescriptor_Flags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_Flags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Grading.Training.Trainers.TrainingStepFlags), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsOutputIgnored = true;
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).Flags;
	}
	
	/// <summary>
	/// Null becomes TrainingStepFlags.None; otherwise the same exact-type unboxing rule as
	/// InstrumentType applies.
	/// </summary>
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).Flags = (Veldetro.Core.Grading.Training.Trainers.TrainingStepFlags)(val ?? Veldetro.Core.Grading.Training.Trainers.TrainingStepFlags.None);
	}
}
/// <summary>
/// Plain uint member with a boxed 0u default slot, alongside Flags.
/// </summary>
public class LessonChallengeObjectDescriptor_FlagVal_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(uint), (uint)(System.UInt32)0, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).FlagVal;
	}
	
	/// <summary>
	/// Same rule as MinRewardCoins: null stores 0u, and only a boxed uint unboxes without an
	/// InvalidCastException.
	/// </summary>
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).FlagVal = (uint)(val ?? (uint)(System.UInt32)0);
	}
}
/// <summary>
/// Settable string id assigned through RequireReference under the name "LessonStepId".
/// </summary>
public class LessonChallengeObjectDescriptor_LessonStepId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_LessonStepId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LessonStepId", "lessonStepId", typeof(string), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).LessonStepId;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).LessonStepId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "LessonStepId");
	}
}
/// <summary>
/// Settable LessonStep reference, visible to input and output, assigned after RequireReference.
/// </summary>
public class LessonChallengeObjectDescriptor_LessonStep_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_LessonStep_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LessonStep", "lessonStep", typeof(Veldetro.Core.Lessons.LessonStep), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsSettable = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).LessonStep;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).LessonStep = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Lessons.LessonStep>(val, "LessonStep");
	}
}
/// <summary>
/// Read-only and ignored for input and output. With PlayId, it is one of two descriptors here
/// without a SetValue override.
/// </summary>
public class LessonChallengeObjectDescriptor_LessonId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public LessonChallengeObjectDescriptor_LessonId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LessonId", "lessonId", typeof(string), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Lessons.LessonChallenge ?? throw new System.NullReferenceException($"{o.GetType()} is not a LessonChallenge")).LessonId;
	}
}
/// <summary>
/// Object descriptor for LessonChallenge. Each construction creates fresh property descriptors that
/// share the typeMap it receives.
/// </summary>
public class LessonChallengeObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {

	/// <summary>
	/// Passes "LessonChallenge" and "LessonChallengeInput" as its two names, with the CLR type. The
	/// trailing false, false and 0 go to the base unchanged.
	/// </summary>
	public LessonChallengeObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LessonChallenge", "LessonChallengeInput",typeof(Veldetro.Core.Lessons.LessonChallenge), false, false, 0) {
	// Twenty-five LoadProperty calls in all: the seventeen descriptors defined above come first,
	// in the order they are declared.
	LoadProperty(new LessonChallengeObjectDescriptor_PlayableId_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_InstrumentType_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_PlayId_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_ScorePartScoreId_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_ScorePartScore_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_ScorePart_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_ScorePartId_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_MinRewardCoins_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_MaxRewardCoins_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_MaxAttempts_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_PassingLevel_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_StartingLevel_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_Flags_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_FlagVal_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_LessonStepId_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_LessonStep_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_LessonId_Property(typeMap));
	// The remaining eight cover Id, KeyId, ItemId, Uuid, EventProperties, EventTags, Log and
	// Context. Apart from Id, this is the same set of member names the JumpSpan descriptors
	// expose.
	LoadProperty(new LessonChallengeObjectDescriptor_Id_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_KeyId_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_ItemId_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_Uuid_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_EventProperties_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_EventTags_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_Log_Property(typeMap));
	LoadProperty(new LessonChallengeObjectDescriptor_Context_Property(typeMap));
	}
}


} // end namespace
