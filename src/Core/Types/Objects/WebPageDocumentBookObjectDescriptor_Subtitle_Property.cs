/*
 * Maps the optional Subtitle string of a WebPageDocumentBook, named "subtitle" and marked
 * isNullable.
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
public class WebPageDocumentBookObjectDescriptor_Subtitle_Property : ZPropertyDescriptor {
	public WebPageDocumentBookObjectDescriptor_Subtitle_Property( IZTypeMap typeMap ) : base( typeMap, "Subtitle", "subtitle", typeof( System.String ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default, isNullable: true ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		var val = oc.Subtitle;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		// The as-cast stores null both for a null input and for a value of another type, for
		// example a boxed 3. A bad value therefore clears the subtitle without raising an error.
		oc.Subtitle = val as System.String;
	}
}
}
