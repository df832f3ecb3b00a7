/*
 * Exposes the IZLogger attached to a WebPageDocumentBookEdition as a read-only "log" property that
 * is ignored on input and output and marked inherited.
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
public class WebPageDocumentBookEditionObjectDescriptor_Log_Property : ZPropertyDescriptor {
	public WebPageDocumentBookEditionObjectDescriptor_Log_Property( IZTypeMap typeMap ) : base( typeMap, "Log", "log", typeof( IZLogger ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) {
		// Only reading is offered: there is no SetValue here and IsSettable stays unset, so this
		// class gives no way to replace the logger.
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		var val = oc.Log;
		return val;
	}
}
}
