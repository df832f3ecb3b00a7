/*
 * Maps the Sha256 string of a WebPageDocumentBookFile, named "sha256". This descriptor stores
 * whatever string it is given and does not compute or compare a digest itself.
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
public class WebPageDocumentBookFileObjectDescriptor_Sha256_Property : ZPropertyDescriptor {
	public WebPageDocumentBookFileObjectDescriptor_Sha256_Property( IZTypeMap typeMap ) : base( typeMap, "Sha256", "sha256", typeof( System.String ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		var val = oc.Sha256;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// Assignment is routed through ZTypeDescriptor.RequireReference with the name "Sha256",
		// like FileId and FileVersionId.
		oc.Sha256 = ZTypeDescriptor.RequireReference<System.String>( val, "Sha256" );
	}
}
}
