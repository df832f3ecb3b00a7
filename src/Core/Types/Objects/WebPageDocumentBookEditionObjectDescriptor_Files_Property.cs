/*
 * Maps the Files list of a WebPageDocumentBookEdition, a List of WebPageDocumentBookFile. Its
 * element type is described by WebPageDocumentBookFileObjectDescriptor.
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
public class WebPageDocumentBookEditionObjectDescriptor_Files_Property : ZPropertyDescriptor {
	/// <summary>
	/// Unlike the scalar properties here, this passes a selection set holding a single null entry
	/// instead of an empty set. AiDisclosure on the book does the same.
	/// </summary>
	public WebPageDocumentBookEditionObjectDescriptor_Files_Property( IZTypeMap typeMap ) : base( typeMap, "Files", "files", typeof( List<WebPageDocumentBookFile> ), defaultValue: default, selectionSets: new HashSet<string>{null}, authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		var val = oc.Files;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		// The whole list reference is replaced by what ZTypeDescriptor.RequireReference returns;
		// items are not merged one by one here.
		oc.Files = ZTypeDescriptor.RequireReference<List<WebPageDocumentBookFile>>( val, "Files" );
	}
}
}
