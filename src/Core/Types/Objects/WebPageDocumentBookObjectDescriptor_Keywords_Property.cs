/*
 * Maps the Keywords list of strings on a WebPageDocumentBook, named "keywords", as a settable
 * property with a null default.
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
public class WebPageDocumentBookObjectDescriptor_Keywords_Property : ZPropertyDescriptor {
	public WebPageDocumentBookObjectDescriptor_Keywords_Property( IZTypeMap typeMap ) : base( typeMap, "Keywords", "keywords", typeof( List<System.String> ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		// Wrong object types fail with the NullReferenceException from the throw expression, not
		// an InvalidCastException.
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		var val = oc.Keywords;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		// The incoming value passes through ZTypeDescriptor.RequireReference and then replaces the
		// whole list.
		oc.Keywords = ZTypeDescriptor.RequireReference<List<System.String>>( val, "Keywords" );
	}
}
}
