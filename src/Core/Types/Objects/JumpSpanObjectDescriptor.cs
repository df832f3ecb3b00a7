/*
 * Describes eleven JumpSpan members to the IZ type map, one ZPropertyDescriptor subclass per
 * member. Each constructor passes the type map, a PascalCase and a camelCase name, the member's
 * type, a default slot, a tag set and a final flag, then sets the behaviour flags. Each GetValue
 * or SetValue downcasts the incoming object with `as` and reads or writes that one JumpSpan member
 * directly. All eleven set IsInherited. ScorePartScoreId and ParentUuid are the only ones tagged
 * "Full", and the only ones not ignored for input and output; SetValue is overridden exactly where
 * IsSettable is set.
 */
namespace Veldetro.Core.Types.Objects {


/// <summary>
/// Settable, but flagged ignored for both input and output. The descriptor only records these
/// flags; what they change is up to the base ZPropertyDescriptor.
/// </summary>
public class JumpSpanObjectDescriptor_ScorePart_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_ScorePart_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePart", "scorePart", typeof(Veldetro.Core.Songs.Scores.ScorePart), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsSettable = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	// `as` yields null for any object that is not a JumpSpan, and the throw expression turns that
	// into a NullReferenceException naming the real runtime type. If o itself is null, building
	// the message calls o.GetType() on null, which raises a plain NullReferenceException first.
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).ScorePart;
	}
	
	/// <summary>
	/// Same downcast guard as GetValue. The value then passes through RequireReference with the
	/// member name, which is the only conversion applied before the assignment.
	/// </summary>
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).ScorePart = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
	}
}
/// <summary>
/// One of two descriptors here whose tag set holds "Full". It stays visible to input and output and
/// is settable.
/// </summary>
public class JumpSpanObjectDescriptor_ScorePartScoreId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_ScorePartScoreId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(string), null, new System.Collections.Generic.HashSet<string>() { "Full", }, null,false) {
	this.IsSettable = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).ScorePartScoreId;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).ScorePartScoreId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
	}
}
/// <summary>
/// Same shape as ScorePart: a settable Score reference, ignored for input and output, with the same
/// cast guard and RequireReference assignment.
/// </summary>
public class JumpSpanObjectDescriptor_ScorePartScore_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_ScorePartScore_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof(Veldetro.Core.Songs.Scores.Score), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsSettable = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).ScorePartScore;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).ScorePartScore = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
	}
}
/// <summary>
/// Settable string tagged "Full" and not ignored for input or output, the same shape as
/// ScorePartScoreId.
/// </summary>
public class JumpSpanObjectDescriptor_ParentUuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_ParentUuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ParentUuid", "parentUuid", typeof(string), null, new System.Collections.Generic.HashSet<string>() { "Full", }, null,false) {
	this.IsSettable = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).ParentUuid;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).ParentUuid = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ParentUuid");
	}
}
/// <summary>
/// Read-only: it has no SetValue override and leaves IsSettable unset. It is the only descriptor in
/// this file whose last constructor argument is true.
/// </summary>
public class JumpSpanObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new System.Collections.Generic.HashSet<string>() {  }, null,true) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).KeyId;
	}
}
/// <summary>
/// The only value-typed member here. Its constructor passes a boxed 0L in the slot where every
/// other descriptor in this file passes null, and GetValue boxes the long on each read.
/// </summary>
public class JumpSpanObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(long), (long)(System.Int64)0, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).ItemId;
	}
}
/// <summary>
/// Read-only string, ignored for input and output and inherited, with no SetValue override.
/// </summary>
public class JumpSpanObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).Uuid;
	}
}
/// <summary>
/// Typed as Dictionary&lt;string, object&gt;; read-only and ignored for input and output. EventTags
/// below has the identical shape.
/// </summary>
public class JumpSpanObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).EventProperties;
	}
}
public class JumpSpanObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).EventTags;
	}
}
/// <summary>
/// Exposes the IZLogger member through the type map as read-only and ignored for both input and
/// output.
/// </summary>
public class JumpSpanObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).Log;
	}
}
/// <summary>
/// Unlike Log, the IZContext member is settable: SetValue sends the value through RequireReference
/// before assigning it.
/// </summary>
public class JumpSpanObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
	public JumpSpanObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>() {  }, null,false) {
	this.IsInputIgnored = true;
	this.IsOutputIgnored = true;
	this.IsSettable = true;
	this.IsInherited = true;
	}
	public override object GetValue(object o) {
	return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).Context;
	}
	
	public override void SetValue(object o, object val) {
	(o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a JumpSpan")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
	}
}


} // end namespace
