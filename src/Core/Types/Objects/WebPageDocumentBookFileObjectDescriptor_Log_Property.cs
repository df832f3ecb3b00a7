/*
 * Read-only descriptor for the IZLogger on a WebPageDocumentBookFile, named "log", ignored on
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
public class WebPageDocumentBookFileObjectDescriptor_Log_Property : ZPropertyDescriptor {
	public WebPageDocumentBookFileObjectDescriptor_Log_Property( IZTypeMap typeMap ) : base( typeMap, "Log", "log", typeof( IZLogger ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// This class offers no SetValue, so the logger is only read here.
		var val = oc.Log;
		return val;
	}
}
}
