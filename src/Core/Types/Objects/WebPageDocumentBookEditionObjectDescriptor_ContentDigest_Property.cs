/*
 * Reads and writes the ContentDigest string of a WebPageDocumentBookEdition under the field name
 * "contentDigest". It has a null default, is settable, and has no isNullable flag, unlike Isbn.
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
public class WebPageDocumentBookEditionObjectDescriptor_ContentDigest_Property : ZPropertyDescriptor {
	public WebPageDocumentBookEditionObjectDescriptor_ContentDigest_Property( IZTypeMap typeMap ) : base( typeMap, "ContentDigest", "contentDigest", typeof( System.String ), defaultValue: default(System.String), selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		// Any object that is not a WebPageDocumentBookEdition throws here. A null o also ends in
		// NullReferenceException, raised by o.GetType() while the message is built.
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		var val = oc.ContentDigest;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		// The incoming value goes through ZTypeDescriptor.RequireReference with the property name,
		// not the plain as-cast used by the nullable Isbn property.
		oc.ContentDigest = ZTypeDescriptor.RequireReference<System.String>( val, "ContentDigest" );
	}
}
}
