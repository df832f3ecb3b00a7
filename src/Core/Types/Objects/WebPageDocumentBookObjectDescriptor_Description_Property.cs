/*
 * Maps the optional Description string of a WebPageDocumentBook, named "description" and marked
 * isNullable, like Subtitle and BackCoverCopy.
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
public class WebPageDocumentBookObjectDescriptor_Description_Property : ZPropertyDescriptor {
	public WebPageDocumentBookObjectDescriptor_Description_Property( IZTypeMap typeMap ) : base( typeMap, "Description", "description", typeof( System.String ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default, isNullable: true ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		var val = oc.Description;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		// Null or any non-string value leaves Description null, and no exception is raised for a
		// wrong type.
		oc.Description = val as System.String;
	}
}
}
