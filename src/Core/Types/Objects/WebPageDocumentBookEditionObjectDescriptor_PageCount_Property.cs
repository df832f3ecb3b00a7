/*
 * Maps the integer PageCount of a WebPageDocumentBookEdition, named "pageCount", as a settable
 * property with 0 as its declared default.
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
public class WebPageDocumentBookEditionObjectDescriptor_PageCount_Property : ZPropertyDescriptor {
	public WebPageDocumentBookEditionObjectDescriptor_PageCount_Property( IZTypeMap typeMap ) : base( typeMap, "PageCount", "pageCount", typeof( System.Int32 ), defaultValue: 0, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		var val = oc.PageCount;
		// The int comes back boxed as object.
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		// Null becomes 0 and a boxed int such as 12 is stored as 12. A boxed long such as 12L
		// throws InvalidCastException, because unboxing needs the exact type.
		oc.PageCount = (System.Int32)( val ?? 0 );
	}
}
}
