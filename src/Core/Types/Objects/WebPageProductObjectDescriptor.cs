/*
 * Describes WebPageProduct to the type map through a Log property, a Context property and a
 * GetProduct method. Both properties are ignored for input and output and flagged IsInherited, and
 * only Context overrides SetValue. The method descriptor exposes GetProduct as a query with no
 * parameters, and Invoke calls it on the target object.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages.Products;
using IZ.Core.Observability.Logging;
using Veldetro.Core;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
	public class WebPageProductObjectDescriptor_Log_Property: ZPropertyDescriptor
	{
		public WebPageProductObjectDescriptor_Log_Property( IZTypeMap typeMap ) : base(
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
		
		/// <summary>
		/// Casts with as: another type makes as yield null, and a NullReferenceException naming o's
		/// runtime type is thrown. A null o makes o.GetType() throw NullReferenceException while
		/// the message is built.
		/// </summary>
		public override object GetValue( object o )
		{
			return (o as WebPageProduct ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPageProduct" )).Log;
		}
	}
	
	public class WebPageProductObjectDescriptor_Context_Property: ZPropertyDescriptor
	{
		public WebPageProductObjectDescriptor_Context_Property( IZTypeMap typeMap ) : base(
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
			// Context is settable although it is ignored for input and output; Log, with the same
			// flags otherwise, has no setter.
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue( object o )
		{
			return (o as WebPageProduct ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPageProduct" )).Context;
		}
		
		public override void SetValue( object o, object val )
		{
			(o as WebPageProduct ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPageProduct" )).Context = RequireReference< global::IZ.Core.Contexts.IZContext >( val, "Context" )!;
		}
	}
	
	public class WebPageProductObjectDescriptor_GetProduct_Method: ZMethodDescriptor
	{
		public WebPageProductObjectDescriptor_GetProduct_Method( IZTypeMap typeMap ) : base(
			typeMap: typeMap,
			name: "GetProduct",
			executionType: ApiExecutionType.Query,
			parameters: new List< ZParameterDescriptor >(),
			returnType: typeof( AmazonProduct ),
			selectionSets: new HashSet< string? >() { null },
			ax: default( IApiAuthorize )!,
			nullable: false
		)
		{
		}
		
		/// <summary>
		/// The context and args parameters are not used; the result is what GetProduct returns for
		/// o, after the same type check as the getters.
		/// </summary>
		public override object? Invoke( IZContext context, object o, params object[] args )
		{
			return ( o as Veldetro.Core.WebPages.Products.WebPageProduct ?? throw new NullReferenceException( $"{o.GetType()} is not a WebPageProduct" )).GetProduct();
		}
	}
}
