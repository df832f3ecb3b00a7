/*
 * Read-only descriptor for the Uuid string of a WebPageDocumentBookEdition, named "uuid", ignored
 * on input and output and marked inherited.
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
public class WebPageDocumentBookEditionObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
	public WebPageDocumentBookEditionObjectDescriptor_Uuid_Property( IZTypeMap typeMap ) : base( typeMap, "Uuid", "uuid", typeof( System.String ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		// There is no setter in this class, so this descriptor only reads the value from the
		// edition.
		var val = oc.Uuid;
		return val;
	}
}
}
