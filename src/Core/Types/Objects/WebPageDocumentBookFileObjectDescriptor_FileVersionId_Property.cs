/*
 * Maps the FileVersionId string of a WebPageDocumentBookFile, named "fileVersionId", as a settable
 * property with a null default.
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
public class WebPageDocumentBookFileObjectDescriptor_FileVersionId_Property : ZPropertyDescriptor {
	public WebPageDocumentBookFileObjectDescriptor_FileVersionId_Property( IZTypeMap typeMap ) : base( typeMap, "FileVersionId", "fileVersionId", typeof( System.String ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		var val = oc.FileVersionId;
		// Reading needs o to be a WebPageDocumentBookFile; for any other type the as-cast yields
		// null and the throw fires.
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// The value is handed to ZTypeDescriptor.RequireReference with the name "FileVersionId"
		// before assignment.
		oc.FileVersionId = ZTypeDescriptor.RequireReference<System.String>( val, "FileVersionId" );
	}
}
}
