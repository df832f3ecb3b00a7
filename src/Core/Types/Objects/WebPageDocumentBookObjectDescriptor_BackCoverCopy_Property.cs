/*
 * Maps the optional BackCoverCopy string of a WebPageDocumentBook, named "backCoverCopy" and
 * marked isNullable.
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
public class WebPageDocumentBookObjectDescriptor_BackCoverCopy_Property : ZPropertyDescriptor {
	public WebPageDocumentBookObjectDescriptor_BackCoverCopy_Property( IZTypeMap typeMap ) : base( typeMap, "BackCoverCopy", "backCoverCopy", typeof( System.String ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default, isNullable: true ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		var val = oc.BackCoverCopy;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		// The as-cast never throws. Null clears the text, and a non-string value, for example a
		// boxed 42, is also stored as null.
		oc.BackCoverCopy = val as System.String;
	}
}
}
