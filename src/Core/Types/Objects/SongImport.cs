/*
 * Describes SongImport to the type system. The constructor loads seven property descriptors and no
 * methods, naming the type SongImport for output and SongImportInput for input. Song and Scores
 * are settable, have no ignore flag set, and pass incoming values through
 * ZTypeDescriptor.RequireReference typed as Song and List<ScoreImport>. Uuid, EventProperties,
 * EventTags and Log are read-only and ignored on input and output, while Context is settable
 * despite being ignored on both sides. Every GetValue and SetValue first casts the target with
 * `as` to SongImport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects;

public class SongImportObjectDescriptor : ZObjectDescriptor
{
	/// <summary>
	/// Passes the same two false flags and trailing 0 that SongObjectDescriptor uses.
	/// </summary>
	public SongImportObjectDescriptor( IZTypeMap typeMap )
		: base( typeMap, "SongImport", "SongImportInput", typeof( SongImport ), false, false, 0 )
	{
		// Loads Song and Scores first, followed by the shared members that also appear on Song and
		// SlipSpan.
		LoadProperty( new SongImportObjectDescriptor_Song_Property( typeMap ) );
		LoadProperty( new SongImportObjectDescriptor_Scores_Property( typeMap ) );
		LoadProperty( new SongImportObjectDescriptor_Uuid_Property( typeMap ) );
		LoadProperty( new SongImportObjectDescriptor_EventProperties_Property( typeMap ) );
		LoadProperty( new SongImportObjectDescriptor_EventTags_Property( typeMap ) );
		LoadProperty( new SongImportObjectDescriptor_Log_Property( typeMap ) );
		LoadProperty( new SongImportObjectDescriptor_Context_Property( typeMap ) );
	}
}
public class SongImportObjectDescriptor_Song_Property : ZPropertyDescriptor
{
	/// <summary>
	/// The tag set holds a single null entry, so its Count is 1, unlike the empty sets used by the
	/// other members here.
	/// </summary>
	public SongImportObjectDescriptor_Song_Property( IZTypeMap typeMap )
		: base( typeMap, "Song", "song", typeof( Song ), null, new HashSet<string>() { null }, null, false )
	{
		IsSettable = true;
	}

	/// <summary>
	/// A null target fails inside o.GetType() before the custom message can be formatted. A target
	/// of another type throws with that type's name.
	/// </summary>
	public override object GetValue( object o ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).Song;
	/// <summary>
	/// The nested Song is stored as the reference RequireReference returns for the Song type.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).Song = ZTypeDescriptor.RequireReference<Song>( val, "Song" );
}
public class SongImportObjectDescriptor_Scores_Property : ZPropertyDescriptor
{
	/// <summary>
	/// Scores uses the same single-null tag set as Song, but is typed List&lt;ScoreImport&gt;
	/// rather than List&lt;Score&gt;.
	/// </summary>
	public SongImportObjectDescriptor_Scores_Property( IZTypeMap typeMap )
		: base( typeMap, "Scores", "scores", typeof( List<ScoreImport> ), null, new HashSet<string>() { null }, null, false )
	{
		IsSettable = true;
	}

	public override object GetValue( object o ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).Scores;
	/// <summary>
	/// RequireReference is called with List&lt;ScoreImport&gt;, so a List&lt;Score&gt; like the one
	/// on Song does not match this generic type.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).Scores = ZTypeDescriptor.RequireReference<List<ScoreImport>>( val, "Scores" );
}
public class SongImportObjectDescriptor_Uuid_Property : ZPropertyDescriptor
{
	/// <summary>
	/// Uuid is read-only and ignored on input and output, matching the Uuid descriptors for Song
	/// and SlipSpan.
	/// </summary>
	public SongImportObjectDescriptor_Uuid_Property( IZTypeMap typeMap )
		: base( typeMap, "Uuid", "uuid", typeof( string ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).Uuid;
}
public class SongImportObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
{
	/// <summary>
	/// EventProperties is a dictionary-typed member, exposed through GetValue only.
	/// </summary>
	public SongImportObjectDescriptor_EventProperties_Property( IZTypeMap typeMap )
		: base( typeMap, "EventProperties", "eventProperties", typeof( Dictionary<string, object> ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).EventProperties;
}
public class SongImportObjectDescriptor_EventTags_Property : ZPropertyDescriptor
{
	public SongImportObjectDescriptor_EventTags_Property( IZTypeMap typeMap )
		: base( typeMap, "EventTags", "eventTags", typeof( Dictionary<string, object> ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).EventTags;
}
public class SongImportObjectDescriptor_Log_Property : ZPropertyDescriptor
{
	/// <summary>
	/// Log is typed IZLogger and is read-only here.
	/// </summary>
	public SongImportObjectDescriptor_Log_Property( IZTypeMap typeMap )
		: base( typeMap, "Log", "log", typeof( IZLogger ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).Log;
}
public class SongImportObjectDescriptor_Context_Property : ZPropertyDescriptor
{
	/// <summary>
	/// Context is the only member of the last five that is marked settable.
	/// </summary>
	public SongImportObjectDescriptor_Context_Property( IZTypeMap typeMap )
		: base( typeMap, "Context", "context", typeof( IZContext ), null, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).Context;
	/// <summary>
	/// The value is required as IZContext before it is assigned to the SongImport's Context.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as SongImport ?? throw new NullReferenceException( string.Format( "{0} is not a SongImport", o.GetType() ) ) ).Context = ZTypeDescriptor.RequireReference<IZContext>( val, "Context" );
}
