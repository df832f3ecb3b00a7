/*
 * Maps the FileId string of a WebPageDocumentBookFile, named "fileId". It is settable and has no
 * isNullable flag, unlike the optional strings on the book.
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
public class WebPageDocumentBookFileObjectDescriptor_FileId_Property : ZPropertyDescriptor {
	public WebPageDocumentBookFileObjectDescriptor_FileId_Property( IZTypeMap typeMap ) : base( typeMap, "FileId", "fileId", typeof( System.String ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		var val = oc.FileId;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// Writes go through ZTypeDescriptor.RequireReference, the same path used for FileVersionId
		// and Sha256 on this type.
		oc.FileId = ZTypeDescriptor.RequireReference<System.String>( val, "FileId" );
	}
}
}
