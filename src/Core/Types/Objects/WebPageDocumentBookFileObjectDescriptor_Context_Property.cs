/*
 * Exposes the IZContext of a WebPageDocumentBookFile as "context". Among the file descriptors, it
 * alone is both ignored on input and output and settable, and it is also marked inherited.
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
public class WebPageDocumentBookFileObjectDescriptor_Context_Property : ZPropertyDescriptor {
	public WebPageDocumentBookFileObjectDescriptor_Context_Property( IZTypeMap typeMap ) : base( typeMap, "Context", "context", typeof( IZContext ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) {
		// Both a null o and a non-file object lead to NullReferenceException.
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		var val = oc.Context;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// The new context goes through ZTypeDescriptor.RequireReference under the name "Context"
		// before it replaces the old one.
		oc.Context = ZTypeDescriptor.RequireReference<IZContext>( val, "Context" );
	}
}
}
