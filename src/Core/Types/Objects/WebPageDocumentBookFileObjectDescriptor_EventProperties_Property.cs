/*
 * Read-only descriptor for the EventProperties dictionary on a WebPageDocumentBookFile, declared
 * as Dictionary<string, object> and named "eventProperties".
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
public class WebPageDocumentBookFileObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
	public WebPageDocumentBookFileObjectDescriptor_EventProperties_Property( IZTypeMap typeMap ) : base( typeMap, "EventProperties", "eventProperties", typeof( Dictionary<System.String, System.Object> ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		// Ignored on input and output and marked inherited, with no IsSettable flag and no
		// SetValue override.
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// Returns the stored dictionary reference as is.
		var val = oc.EventProperties;
		return val;
	}
}
}
