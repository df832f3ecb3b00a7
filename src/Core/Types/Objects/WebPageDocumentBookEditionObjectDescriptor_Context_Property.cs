/*
 * Exposes the IZContext held by a WebPageDocumentBookEdition as the "context" property. Among the
 * edition descriptors here, it is the only one that sets all four flags: IsInputIgnored,
 * IsOutputIgnored, IsSettable and IsInherited.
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
public class WebPageDocumentBookEditionObjectDescriptor_Context_Property : ZPropertyDescriptor {
	public WebPageDocumentBookEditionObjectDescriptor_Context_Property( IZTypeMap typeMap ) : base( typeMap, "Context", "context", typeof( IZContext ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) {
		// The cast fails for any other type, so callers must pass the edition object itself and
		// not a wrapper around it.
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		var val = oc.Context;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		// Unlike the other ignored, inherited edition properties here, the context can be
		// replaced. The value is routed through ZTypeDescriptor.RequireReference under the name
		// "Context".
		oc.Context = ZTypeDescriptor.RequireReference<IZContext>( val, "Context" );
	}
}
}
