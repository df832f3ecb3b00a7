/*
 * Read-only descriptor for the Uuid string of a WebPageDocumentBookFile, named "uuid", ignored on
 * input and output and marked inherited.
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
public class WebPageDocumentBookFileObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
	public WebPageDocumentBookFileObjectDescriptor_Uuid_Property( IZTypeMap typeMap ) : base( typeMap, "Uuid", "uuid", typeof( System.String ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// No SetValue exists here, so this descriptor only reads the value.
		var val = oc.Uuid;
		return val;
	}
}
}
