/*
 * Describes SlipSpan members to the type system as ZPropertyDescriptor subclasses. Each one is
 * built against an IZTypeMap and passes the base a public name, a camel-case name, a CLR type, a
 * default, a tag set and a trailing flag. GetValue reads the member and, where it is overridden,
 * SetValue writes it; both first cast the target with `as` to SlipSpan. Flags set in each
 * constructor mark the member as settable, inherited, or ignored on input or output. None of the
 * descriptors keeps state of its own beyond what it hands to the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// Describes the ScorePart member, an object reference rather than a scalar, with a null default
/// and an empty tag set.
/// </summary>
public class SlipSpanObjectDescriptor_ScorePart_Property : ZPropertyDescriptor
{
	public SlipSpanObjectDescriptor_ScorePart_Property( IZTypeMap typeMap )
		: base( typeMap, "ScorePart", "scorePart", typeof( ScorePart ), null, new HashSet<string>(), null, false )
	{
		// The member is ignored on both input and output but still marked settable, so the
		// SetValue override below stays usable for assigning the reference.
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
	}

	/// <summary>
	/// A target that is not a SlipSpan makes `as` yield null, and the throw reports the target's
	/// runtime type. A null target fails one step earlier, inside o.GetType(), with the runtime's
	/// own NullReferenceException.
	/// </summary>
	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).ScorePart;
	/// <summary>
	/// The incoming value passes through ZTypeDescriptor.RequireReference with the property name,
	/// and the result is stored on the SlipSpan's ScorePart.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).ScorePart = ZTypeDescriptor.RequireReference<ScorePart>( val, "ScorePart" );
}
public class SlipSpanObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor
{
	/// <summary>
	/// ScorePartScoreId and ParentUuid are the only members here tagged "Full", and neither ignore
	/// flag is set for them.
	/// </summary>
	public SlipSpanObjectDescriptor_ScorePartScoreId_Property( IZTypeMap typeMap )
		: base( typeMap, "ScorePartScoreId", "scorePartScoreId", typeof( string ), null, new HashSet<string>() { "Full" }, null, false )
	{
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).ScorePartScoreId;
	/// <summary>
	/// Uses the same cast-then-require path as ScorePart, but RequireReference is typed as string.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).ScorePartScoreId = ZTypeDescriptor.RequireReference<string>( val, "ScorePartScoreId" );
}
public class SlipSpanObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor
{
	/// <summary>
	/// Holds the Score object reference and, like ScorePart, is ignored on input and output while
	/// remaining settable.
	/// </summary>
	public SlipSpanObjectDescriptor_ScorePartScore_Property( IZTypeMap typeMap )
		: base( typeMap, "ScorePartScore", "scorePartScore", typeof( Score ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).ScorePartScore;
	public override void SetValue( object o, object val ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).ScorePartScore = ZTypeDescriptor.RequireReference<Score>( val, "ScorePartScore" );
}
/// <summary>
/// ParentUuid is a settable, inherited string tagged "Full", with no ignore flag set in this
/// constructor.
/// </summary>
public class SlipSpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
{
	public SlipSpanObjectDescriptor_ParentUuid_Property( IZTypeMap typeMap )
		: base( typeMap, "ParentUuid", "parentUuid", typeof( string ), null, new HashSet<string>() { "Full" }, null, false )
	{
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).ParentUuid;
	public override void SetValue( object o, object val ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).ParentUuid = ZTypeDescriptor.RequireReference<string>( val, "ParentUuid" );
}
/// <summary>
/// KeyId is the only descriptor in this file whose trailing base argument is true. It overrides
/// GetValue only and does not set IsSettable.
/// </summary>
public class SlipSpanObjectDescriptor_KeyId_Property : ZPropertyDescriptor
{
	public SlipSpanObjectDescriptor_KeyId_Property( IZTypeMap typeMap )
		: base( typeMap, "KeyId", "keyId", typeof( string ), null, new HashSet<string>(), null, true )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).KeyId;
}
/// <summary>
/// ItemId is typed long with a boxed 0L default, the one non-null default in this file. GetValue
/// returns the long boxed as object.
/// </summary>
public class SlipSpanObjectDescriptor_ItemId_Property : ZPropertyDescriptor
{
	public SlipSpanObjectDescriptor_ItemId_Property( IZTypeMap typeMap )
		: base( typeMap, "ItemId", "itemId", typeof( long ), 0L, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).ItemId;
}
/// <summary>
/// Uuid is read through GetValue only and is ignored on input and output.
/// </summary>
public class SlipSpanObjectDescriptor_Uuid_Property : ZPropertyDescriptor
{
	public SlipSpanObjectDescriptor_Uuid_Property( IZTypeMap typeMap )
		: base( typeMap, "Uuid", "uuid", typeof( string ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).Uuid;
}
/// <summary>
/// EventProperties is typed Dictionary&lt;string, object&gt;, is ignored on both sides, and has no
/// SetValue override.
/// </summary>
public class SlipSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
{
	public SlipSpanObjectDescriptor_EventProperties_Property( IZTypeMap typeMap )
		: base( typeMap, "EventProperties", "eventProperties", typeof( Dictionary<string, object> ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).EventProperties;
}
/// <summary>
/// EventTags has the same dictionary type and flags as EventProperties, reading the SlipSpan's
/// EventTags instead.
/// </summary>
public class SlipSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
{
	public SlipSpanObjectDescriptor_EventTags_Property( IZTypeMap typeMap )
		: base( typeMap, "EventTags", "eventTags", typeof( Dictionary<string, object> ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).EventTags;
}
/// <summary>
/// Log is typed as the IZLogger interface, so GetValue returns whatever logger object the SlipSpan
/// exposes.
/// </summary>
public class SlipSpanObjectDescriptor_Log_Property : ZPropertyDescriptor
{
	public SlipSpanObjectDescriptor_Log_Property( IZTypeMap typeMap )
		: base( typeMap, "Log", "log", typeof( IZLogger ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).Log;
}
/// <summary>
/// Unlike Uuid, EventProperties, EventTags and Log, Context is settable, even though it is ignored
/// on input and output.
/// </summary>
public class SlipSpanObjectDescriptor_Context_Property : ZPropertyDescriptor
{
	public SlipSpanObjectDescriptor_Context_Property( IZTypeMap typeMap )
		: base( typeMap, "Context", "context", typeof( IZContext ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).Context;
	/// <summary>
	/// The value must pass RequireReference as IZContext before it is assigned to the SlipSpan's
	/// Context.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as SlipSpan ?? throw new NullReferenceException( string.Format( "{0} is not a SlipSpan", o.GetType() ) ) ).Context = ZTypeDescriptor.RequireReference<IZContext>( val, "Context" );
}
