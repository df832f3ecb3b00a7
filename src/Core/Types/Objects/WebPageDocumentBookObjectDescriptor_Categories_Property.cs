/*
 * Maps the Categories list of strings on a WebPageDocumentBook, named "categories" and declared
 * the same way as Keywords.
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
public class WebPageDocumentBookObjectDescriptor_Categories_Property : ZPropertyDescriptor {
	public WebPageDocumentBookObjectDescriptor_Categories_Property( IZTypeMap typeMap ) : base( typeMap, "Categories", "categories", typeof( List<System.String> ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		// Returns the book's own list instance, so edits made through it change the book.
		var val = oc.Categories;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		// The incoming value passes through ZTypeDescriptor.RequireReference, and the result
		// replaces the whole list.
		oc.Categories = ZTypeDescriptor.RequireReference<List<System.String>>( val, "Categories" );
	}
}
}
