/*
 * Maps the Int64 Bytes count of a WebPageDocumentBookFile, named "bytes", as a settable property
 * with 0L as the declared default.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects {
public class WebPageDocumentBookFileObjectDescriptor_Bytes_Property : ZPropertyDescriptor {
	public WebPageDocumentBookFileObjectDescriptor_Bytes_Property( IZTypeMap typeMap ) : base( typeMap, "Bytes", "bytes", typeof( System.Int64 ), defaultValue: 0L, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		var val = oc.Bytes;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// Null gives 0L and a boxed long such as 2048L passes. A boxed int 2048 throws
		// InvalidCastException, since unboxing to long needs a boxed long.
		oc.Bytes = (System.Int64)( val ?? 0L );
	}
}
}
