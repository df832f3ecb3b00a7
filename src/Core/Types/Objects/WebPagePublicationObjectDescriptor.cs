/*
 * Registers WebPagePublication with the type map and supplies one descriptor per exposed member.
 * The constructor creates 24 property descriptors from the same typeMap and hands each to
 * LoadProperty. Every descriptor declares a name, a camelCase selection name, a CLR type, a
 * default value and nullability, then sets its flags. Reads go through GetValue, which casts the
 * target to WebPagePublication. Writes go through SetValue, which the 18 settable descriptors
 * override and which converts the boxed value in one of three ways: RequireReference for
 * non-nullable references, an as cast for nullable members, and an unboxing cast with a fallback
 * for value types.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages;
using IZ.Core.Observability.Logging;
using Veldetro.Core;

namespace Veldetro.Core.Types.Objects
{
	public class WebPagePublicationObjectDescriptor: ZObjectDescriptor
	{
		/// <summary>
		/// The input name carries an Input suffix while the output name is the bare type name.
		/// isScalar is false, unlike the WebPagePublicationDelivery descriptor, and typeCode is 0
		/// as in the other object descriptors here.
		/// </summary>
		public WebPagePublicationObjectDescriptor( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "WebPagePublication",
			inputName: "WebPagePublicationInput",
			type: typeof( WebPagePublication ),
			isInterface: false,
			isScalar: false,
			typeCode: 0
		)
		{
			// The 16 descriptors without IsInherited are loaded first, PageId through CreatedAt,
			// then the 8 that set it, Id through Context; each receives the typeMap this
			// constructor was given.
			LoadProperty( new WebPagePublicationObjectDescriptor_PageId_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_Page_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_Sequence_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_PreviousRevisionId_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_CurrentRevisionId_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_ActorId_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_CommittedAt_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_SeoActionId_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_ExperimentId_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_ChangeReason_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_DeliveryState_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_LeaseUntil_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_NextAttemptAt_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_AttemptCount_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_OperationId_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_CreatedAt_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_Id_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_KeyId_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_ItemId_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_Uuid_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_EventProperties_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_EventTags_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_Log_Property( typeMap ) );
			LoadProperty( new WebPagePublicationObjectDescriptor_Context_Property( typeMap ) );
		}
	}
	
	/// <summary>
	/// Non-nullable string member; default(string)! still passes null as the default value, because
	/// the ! only suppresses the nullable warning and does nothing at run time.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_PageId_Property: ZPropertyDescriptor
	{
		/// <summary>
		/// selectionName is the camelCase form of name, as in every descriptor in this file, e.g.
		/// PageId and pageId.
		/// </summary>
		public WebPagePublicationObjectDescriptor_PageId_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "PageId",
			selectionName: "pageId",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		/// <summary>
		/// This cast guard is shared by every getter in this file. When o is another type, as
		/// yields null and a NullReferenceException naming o's runtime type is thrown. When o is
		/// null, o.GetType() throws NullReferenceException while the message is built.
		/// </summary>
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).PageId;
		}
		
		/// <summary>
		/// Required reference members are written through RequireReference, which receives the
		/// boxed value and the member name; the trailing ! has no run-time effect, so whatever that
		/// call returns is assigned to PageId.
		/// </summary>
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).PageId = RequireReference< global::System.String >( val, "PageId" )!;
		}
	}
	
	/// <summary>
	/// Holds a WebPageContent object rather than a scalar; its getter and setter follow the PageId
	/// pattern, with WebPageContent as the RequireReference type argument.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_Page_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_Page_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "Page",
			selectionName: "page",
			type: typeof( WebPageContent ),
			defaultValue: default( WebPageContent )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Page;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Page = RequireReference< global::Veldetro.Core.WebPages.WebPageContent >( val, "Page" )!;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_Sequence_Property: ZPropertyDescriptor
	{
		/// <summary>
		/// The default value is default(uint), i.e. 0, the same value the setter stores for null.
		/// </summary>
		public WebPagePublicationObjectDescriptor_Sequence_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "Sequence",
			selectionName: "sequence",
			type: typeof( uint ),
			defaultValue: default( uint ),
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		/// <summary>
		/// Value-type getters such as this one box the uint into a new object on each call, so a
		/// later change to Sequence does not alter an object already returned.
		/// </summary>
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Sequence;
		}
		
		/// <summary>
		/// (uint?)val is an unboxing cast. Null gives null, which ?? turns into 0, and a boxed 7u
		/// gives 7. A boxed long such as 7L throws InvalidCastException, because unboxing does not
		/// convert between numeric types.
		/// </summary>
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Sequence = (uint?)( val ) ?? default( uint );
		}
	}
	
	public class WebPagePublicationObjectDescriptor_PreviousRevisionId_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_PreviousRevisionId_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "PreviousRevisionId",
			selectionName: "previousRevisionId",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: true)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).PreviousRevisionId;
		}
		
		/// <summary>
		/// Nullable, so the setter uses an as cast that never throws: null clears
		/// PreviousRevisionId, and a value that is not a string, such as a boxed 42, is also stored
		/// as null.
		/// </summary>
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).PreviousRevisionId = val as string;
		}
	}
	
	/// <summary>
	/// Non-nullable counterpart of PreviousRevisionId: isNullable is false and the setter uses
	/// RequireReference instead of an as cast.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_CurrentRevisionId_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_CurrentRevisionId_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "CurrentRevisionId",
			selectionName: "currentRevisionId",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).CurrentRevisionId;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).CurrentRevisionId = RequireReference< global::System.String >( val, "CurrentRevisionId" )!;
		}
	}
	
	/// <summary>
	/// ActorId, like OperationId, follows the PageId pattern for a required string member.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_ActorId_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_ActorId_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "ActorId",
			selectionName: "actorId",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).ActorId;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).ActorId = RequireReference< global::System.String >( val, "ActorId" )!;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_CommittedAt_Property: ZPropertyDescriptor
	{
		/// <summary>
		/// The declared type is DateTime, but the default value passed is default(DateTime?), which
		/// is null once boxed, rather than a DateTime value.
		/// </summary>
		public WebPagePublicationObjectDescriptor_CommittedAt_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "CommittedAt",
			selectionName: "committedAt",
			type: typeof( DateTime ),
			defaultValue: default( DateTime? )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).CommittedAt;
		}
		
		/// <summary>
		/// val ?? default(DateTime) replaces null with DateTime.MinValue before the unboxing cast.
		/// A boxed DateTime is stored unchanged, while a string or a DateTimeOffset throws
		/// InvalidCastException instead of being parsed or converted.
		/// </summary>
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).CommittedAt = (DateTime)( val ?? default( DateTime ) );
		}
	}
	
	/// <summary>
	/// SeoActionId, ExperimentId and ChangeReason are nullable strings handled like
	/// PreviousRevisionId: null or a non-string value leaves the member null.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_SeoActionId_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_SeoActionId_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "SeoActionId",
			selectionName: "seoActionId",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: true)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).SeoActionId;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).SeoActionId = val as string;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_ExperimentId_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_ExperimentId_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "ExperimentId",
			selectionName: "experimentId",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: true)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).ExperimentId;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).ExperimentId = val as string;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_ChangeReason_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_ChangeReason_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "ChangeReason",
			selectionName: "changeReason",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: true)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).ChangeReason;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).ChangeReason = val as string;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_DeliveryState_Property: ZPropertyDescriptor
	{
		/// <summary>
		/// Typed with WebPagePublicationDelivery, which has its own scalar descriptor; the default
		/// value passed is a null WebPagePublicationDelivery?.
		/// </summary>
		public WebPagePublicationObjectDescriptor_DeliveryState_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "DeliveryState",
			selectionName: "deliveryState",
			type: typeof( WebPagePublicationDelivery ),
			defaultValue: default( WebPagePublicationDelivery? )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).DeliveryState;
		}
		
		/// <summary>
		/// The null fallback here is WebPagePublicationDelivery.Unknown, whereas Sequence and
		/// AttemptCount fall back to default(uint). A boxed WebPagePublicationDelivery is stored as
		/// it is, and a boxed value of an unrelated type such as a string throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).DeliveryState = (WebPagePublicationDelivery?)( val ) ?? WebPagePublicationDelivery.Unknown;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_LeaseUntil_Property: ZPropertyDescriptor
	{
		/// <summary>
		/// Both the type and the default are DateTime? and isNullable is true, unlike CommittedAt
		/// and CreatedAt, which are declared as plain DateTime.
		/// </summary>
		public WebPagePublicationObjectDescriptor_LeaseUntil_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "LeaseUntil",
			selectionName: "leaseUntil",
			type: typeof( DateTime? ),
			defaultValue: default( DateTime? )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: true)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			// A null LeaseUntil boxes to a null reference, and a set one boxes to a plain
			// DateTime, not a DateTime?.
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).LeaseUntil;
		}
		
		/// <summary>
		/// val as DateTime? never throws: a boxed DateTime is kept, while null or any other type,
		/// such as a boxed DateTimeOffset or a string, sets LeaseUntil to null.
		/// </summary>
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).LeaseUntil = val as DateTime?;
		}
	}
	
	/// <summary>
	/// Declared and converted the same way as LeaseUntil, so a value of the wrong type clears
	/// NextAttemptAt rather than throwing.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_NextAttemptAt_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_NextAttemptAt_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "NextAttemptAt",
			selectionName: "nextAttemptAt",
			type: typeof( DateTime? ),
			defaultValue: default( DateTime? )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: true)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).NextAttemptAt;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).NextAttemptAt = val as DateTime?;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_AttemptCount_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_AttemptCount_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "AttemptCount",
			selectionName: "attemptCount",
			type: typeof( uint ),
			defaultValue: default( uint ),
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).AttemptCount;
		}
		
		/// <summary>
		/// Unboxes like Sequence: null stores 0, a boxed uint is stored with no range check, and a
		/// boxed long throws InvalidCastException.
		/// </summary>
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).AttemptCount = (uint?)( val ) ?? default( uint );
		}
	}
	
	public class WebPagePublicationObjectDescriptor_OperationId_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_OperationId_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "OperationId",
			selectionName: "operationId",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).OperationId;
		}
		
		/// <summary>
		/// Same required-string setter as PageId, with "OperationId" passed as the member name.
		/// </summary>
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).OperationId = RequireReference< global::System.String >( val, "OperationId" )!;
		}
	}
	
	/// <summary>
	/// Mirrors CommittedAt: it is declared DateTime with a null default value, and its setter turns
	/// null into DateTime.MinValue before unboxing.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_CreatedAt_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_CreatedAt_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "CreatedAt",
			selectionName: "createdAt",
			type: typeof( DateTime ),
			defaultValue: default( DateTime? )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsSettable = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).CreatedAt;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).CreatedAt = (DateTime)( val ?? default( DateTime ) );
		}
	}
	
	public class WebPagePublicationObjectDescriptor_Id_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_Id_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "Id",
			selectionName: "id",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			// Id is settable and flagged IsInherited but, unlike the other seven inherited
			// members, is not ignored for input or output.
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Id;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Id = RequireReference< global::System.String >( val, "Id" )!;
		}
	}
	
	/// <summary>
	/// KeyId, ItemId, Uuid, EventProperties, EventTags and Log are read-only here. None sets
	/// IsSettable or overrides SetValue, and each is ignored for input and output and flagged
	/// IsInherited.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_KeyId_Property: ZPropertyDescriptor
	{
		/// <summary>
		/// isNullable is true for KeyId but false for ItemId and Uuid, though all three are strings
		/// with a null default value.
		/// </summary>
		public WebPagePublicationObjectDescriptor_KeyId_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "KeyId",
			selectionName: "keyId",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: true)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).KeyId;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_ItemId_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_ItemId_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "ItemId",
			selectionName: "itemId",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).ItemId;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_Uuid_Property: ZPropertyDescriptor
	{
		/// <summary>
		/// Uuid is non-nullable like ItemId and read the same way; no descriptor in this file
		/// writes it.
		/// </summary>
		public WebPagePublicationObjectDescriptor_Uuid_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "Uuid",
			selectionName: "uuid",
			type: typeof( string ),
			defaultValue: default( string )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Uuid;
		}
	}
	
	/// <summary>
	/// EventProperties and EventTags share the type Dictionary&lt;string, object&gt;, a null
	/// default and the same flags; they differ only in the member name and the property GetValue
	/// reads.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_EventProperties_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_EventProperties_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "EventProperties",
			selectionName: "eventProperties",
			type: typeof( Dictionary< string, object > ),
			defaultValue: default( Dictionary< string, object > )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).EventProperties;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_EventTags_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_EventTags_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "EventTags",
			selectionName: "eventTags",
			type: typeof( Dictionary< string, object > ),
			defaultValue: default( Dictionary< string, object > )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).EventTags;
		}
	}
	
	/// <summary>
	/// Log and Context are both ignored for input and output, but only Context sets IsSettable and
	/// overrides SetValue.
	/// </summary>
	public class WebPagePublicationObjectDescriptor_Log_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_Log_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "Log",
			selectionName: "log",
			type: typeof( IZLogger ),
			defaultValue: default( IZLogger )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Log;
		}
	}
	
	public class WebPagePublicationObjectDescriptor_Context_Property: ZPropertyDescriptor
	{
		public WebPagePublicationObjectDescriptor_Context_Property( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "Context",
			selectionName: "context",
			type: typeof( IZContext ),
			defaultValue: default( IZContext )!,
			selectionSets: new HashSet< string >() { },
			authorize: default( IApiAuthorize )!,
			isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Context;
		}
		
		/// <summary>
		/// Context is the only member in this file that is ignored for input and output yet
		/// settable. After the same target-type check as the getters, val goes through
		/// RequireReference with the name "Context".
		/// </summary>
		public override void SetValue( object o, object val )
		{
			(o as WebPagePublication ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPagePublication" )).Context = RequireReference< global::IZ.Core.Contexts.IZContext >( val, "Context" )!;
		}
	}
}
