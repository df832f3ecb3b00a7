/*
 * Maps the BookFileRole enum value of a WebPageDocumentBookFile, named "role", as a settable
 * property.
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
public class WebPageDocumentBookFileObjectDescriptor_Role_Property : ZPropertyDescriptor {
	/// <summary>
	/// The declared default is default(BookFileRole), while a null written through SetValue becomes
	/// BookFileRole.Unknown.
	/// </summary>
	public WebPageDocumentBookFileObjectDescriptor_Role_Property( IZTypeMap typeMap ) : base( typeMap, "Role", "role", typeof( BookFileRole ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		var val = oc.Role;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// A boxed BookFileRole is unboxed directly. A boxed value of an unrelated type, such as a
		// string, throws InvalidCastException.
		oc.Role = (BookFileRole)( val ?? BookFileRole.Unknown );
	}
}
}
