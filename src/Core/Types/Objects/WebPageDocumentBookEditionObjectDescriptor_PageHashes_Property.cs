/*
 * Maps the PageHashes list of strings on a WebPageDocumentBookEdition, named "pageHashes". The
 * list is passed by reference in both directions.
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
public class WebPageDocumentBookEditionObjectDescriptor_PageHashes_Property : ZPropertyDescriptor {
	public WebPageDocumentBookEditionObjectDescriptor_PageHashes_Property( IZTypeMap typeMap ) : base( typeMap, "PageHashes", "pageHashes", typeof( List<System.String> ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		// The returned list is the edition's own instance, so changes a caller makes to it show up
		// on the edition.
		var val = oc.PageHashes;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		// The incoming value is passed to ZTypeDescriptor.RequireReference, and whatever it
		// returns replaces the previous list as a whole.
		oc.PageHashes = ZTypeDescriptor.RequireReference<List<System.String>>( val, "PageHashes" );
	}
}
}
