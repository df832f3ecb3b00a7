/*
 * Reads and writes the optional Isbn string of a WebPageDocumentBookEdition, named "isbn". It is
 * the only edition property here passed isNullable: true.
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
public class WebPageDocumentBookEditionObjectDescriptor_Isbn_Property : ZPropertyDescriptor {
	public WebPageDocumentBookEditionObjectDescriptor_Isbn_Property( IZTypeMap typeMap ) : base( typeMap, "Isbn", "isbn", typeof( System.String ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default, isNullable: true ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		var val = oc.Isbn;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		// The as-cast never throws. Null stays null, and any non-string value, for example a boxed
		// 978, is stored as null.
		oc.Isbn = val as System.String;
	}
}
}
