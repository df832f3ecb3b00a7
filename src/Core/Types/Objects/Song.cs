/*
 * Builds the type-system description of Song. SongObjectDescriptor registers the Song class under
 * the names Song and SongInput, then loads property descriptors and two method descriptors. Each
 * property descriptor casts the target to Song with `as`, reads through GetValue and, for settable
 * members, writes through SetValue. Setters convert the incoming object according to its type:
 * Scores and Title go through ZTypeDescriptor.RequireReference, CatalogueDigest and About go
 * through `as string`, and value types and enums are unboxed, with a fallback default used when
 * the value is null.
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
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects;

public class SongObjectDescriptor : ZObjectDescriptor
{
	/// <summary>
	/// Passes false for both flags and 0 as the last argument, while
	/// SongClassificationObjectDescriptor passes true as the second flag.
	/// </summary>
	public SongObjectDescriptor( IZTypeMap typeMap )
		: base( typeMap, "Song", "SongInput", typeof( Song ), false, false, 0 )
	{
		// Each LoadProperty call receives a new descriptor built against the same typeMap. The
		// list mixes members that are settable from input with ones marked ignored on both sides.
		LoadProperty( new SongObjectDescriptor_CoverImagePath_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_Scores_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_CreatedAt_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_ExerciseKind_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_CatalogueDigest_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_CatalogueRevision_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_IsCatalogueManaged_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_Title_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_About_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_License_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_AttributionLine_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_Genres_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_GenreVal_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_Classification_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_User_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_UserId_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_CoverImageFileId_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_CoverImageFile_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_DeletedAt_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_Id_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_KeyId_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_ItemId_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_Uuid_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_EventProperties_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_EventTags_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_Log_Property( typeMap ) );
		LoadProperty( new SongObjectDescriptor_Context_Property( typeMap ) );
		// GetScores and GetCoverImageFile are loaded as method descriptors after all the
		// properties.
		LoadMethod( new SongObjectDescriptor_GetScores_Method( typeMap ) );
		LoadMethod( new SongObjectDescriptor_GetCoverImageFile_Method( typeMap ) );
	}
}
public class SongObjectDescriptor_CoverImagePath_Property : ZPropertyDescriptor
{
	/// <summary>
	/// CoverImagePath is a string with the trailing flag true. It is read-only here and ignored on
	/// input and output.
	/// </summary>
	public SongObjectDescriptor_CoverImagePath_Property( IZTypeMap typeMap )
		: base( typeMap, "CoverImagePath", "coverImagePath", typeof( string ), null, new HashSet<string>(), null, true )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).CoverImagePath;
}
public class SongObjectDescriptor_Scores_Property : ZPropertyDescriptor
{
	/// <summary>
	/// Scores is tagged "Score" and "Lite", the only Song property in this file with a non-empty
	/// tag set. It is settable but not marked inherited.
	/// </summary>
	public SongObjectDescriptor_Scores_Property( IZTypeMap typeMap )
		: base( typeMap, "Scores", "scores", typeof( List<Score> ), null, new HashSet<string>() { "Score", "Lite" }, null, false )
	{
		IsSettable = true;
		// Names "Song" as the child property for these Score objects and sets the child delete
		// behaviour to ApiDeleteBehavior.Cascade.
		ChildPropertyName = "Song";
		ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).Scores;
	/// <summary>
	/// The whole list is replaced by whatever RequireReference returns for List&lt;Score&gt;; no
	/// items are merged.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).Scores = ZTypeDescriptor.RequireReference<List<Score>>( val, "Scores" );
}
public class SongObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
{
	/// <summary>
	/// CreatedAt sets only IsSettable: it is neither inherited nor marked ignored.
	/// </summary>
	public SongObjectDescriptor_CreatedAt_Property( IZTypeMap typeMap )
		: base( typeMap, "CreatedAt", "createdAt", typeof( DateTime ), null, new HashSet<string>(), null, false )
	{
		IsSettable = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).CreatedAt;
	/// <summary>
	/// A null value stores default(DateTime). Any other value must be a boxed DateTime, because
	/// unboxing a different boxed type, such as a string, throws InvalidCastException.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).CreatedAt = (DateTime)( val ?? default( DateTime ) );
}
public class SongObjectDescriptor_ExerciseKind_Property : ZPropertyDescriptor
{
	public SongObjectDescriptor_ExerciseKind_Property( IZTypeMap typeMap )
		: base( typeMap, "ExerciseKind", "exerciseKind", typeof( ExerciseKind ), null, new HashSet<string>(), null, false )
	{
		IsSettable = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).ExerciseKind;
	/// <summary>
	/// A null value stores ExerciseKind.None; otherwise the boxed value is unboxed to ExerciseKind.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).ExerciseKind = (ExerciseKind)( val ?? ExerciseKind.None );
}
public class SongObjectDescriptor_CatalogueDigest_Property : ZPropertyDescriptor
{
	public SongObjectDescriptor_CatalogueDigest_Property( IZTypeMap typeMap )
		: base( typeMap, "CatalogueDigest", "catalogueDigest", typeof( string ), null, new HashSet<string>(), null, true )
	{
		// CatalogueDigest is marked ignored on input only, yet it stays settable through SetValue.
		IsInputIgnored = true;
		IsSettable = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).CatalogueDigest;
	/// <summary>
	/// `as string` turns null or any non-string into null instead of failing. For example, passing
	/// the boxed int 3 stores null.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).CatalogueDigest = val as string;
}
public class SongObjectDescriptor_CatalogueRevision_Property : ZPropertyDescriptor
{
	/// <summary>
	/// CatalogueRevision is typed uint with a boxed 0u default, and like CatalogueDigest it is
	/// ignored on input only.
	/// </summary>
	public SongObjectDescriptor_CatalogueRevision_Property( IZTypeMap typeMap )
		: base( typeMap, "CatalogueRevision", "catalogueRevision", typeof( uint ), 0u, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsSettable = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).CatalogueRevision;
	/// <summary>
	/// Unboxing needs exactly a boxed uint: 7u stores 7, null stores 0, and a boxed int 7 throws
	/// InvalidCastException.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).CatalogueRevision = (uint)( val ?? 0u );
}
public class SongObjectDescriptor_IsCatalogueManaged_Property : ZPropertyDescriptor
{
	/// <summary>
	/// IsCatalogueManaged is a bool with default false, ignored on input and output. Unlike the two
	/// catalogue members above, it has no SetValue override and does not set IsSettable.
	/// </summary>
	public SongObjectDescriptor_IsCatalogueManaged_Property( IZTypeMap typeMap )
		: base( typeMap, "IsCatalogueManaged", "isCatalogueManaged", typeof( bool ), false, new HashSet<string>(), null, false )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).IsCatalogueManaged;
}
public class SongObjectDescriptor_Title_Property : ZPropertyDescriptor
{
	/// <summary>
	/// Title has a false trailing flag and routes writes through RequireReference, unlike About.
	/// </summary>
	public SongObjectDescriptor_Title_Property( IZTypeMap typeMap )
		: base( typeMap, "Title", "title", typeof( string ), null, new HashSet<string>(), null, false )
	{
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).Title;
	public override void SetValue( object o, object val ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).Title = ZTypeDescriptor.RequireReference<string>( val, "Title" );
}
public class SongObjectDescriptor_About_Property : ZPropertyDescriptor
{
	public SongObjectDescriptor_About_Property( IZTypeMap typeMap )
		: base( typeMap, "About", "about", typeof( string ), null, new HashSet<string>(), null, true )
	{
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).About;
	/// <summary>
	/// Null or a non-string value yields null through `as string`, so this setter never throws on
	/// the value itself.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).About = val as string;
}
public class SongObjectDescriptor_License_Property : ZPropertyDescriptor
{
	public SongObjectDescriptor_License_Property( IZTypeMap typeMap )
		: base( typeMap, "License", "license", typeof( License ), null, new HashSet<string>(), null, false )
	{
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).License;
	/// <summary>
	/// A null value falls back to License.Unknown before unboxing; any other value must be a boxed
	/// License.
	/// </summary>
	public override void SetValue( object o, object val ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).License = (License)( val ?? License.Unknown );
}
public class SongObjectDescriptor_AttributionLine_Property : ZPropertyDescriptor
{
	/// <summary>
	/// AttributionLine is an inherited string with the trailing flag true. It is read only through
	/// GetValue and is ignored on input and output.
	/// </summary>
	public SongObjectDescriptor_AttributionLine_Property( IZTypeMap typeMap )
		: base( typeMap, "AttributionLine", "attributionLine", typeof( string ), null, new HashSet<string>(), null, true )
	{
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) =>
		( o as Song ?? throw new NullReferenceException( string.Format( "{0} is not a Song", o.GetType() ) ) ).AttributionLine;
}
