/*
 * Maps the AiDisclosure object of a WebPageDocumentBook, typed WebPageDocumentBookAiDisclosure and
 * named "aiDisclosure", as a settable property.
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
public class WebPageDocumentBookObjectDescriptor_AiDisclosure_Property : ZPropertyDescriptor {
	/// <summary>
	/// Like Files on the edition, this passes a selection set with one null entry instead of an
	/// empty set.
	/// </summary>
	public WebPageDocumentBookObjectDescriptor_AiDisclosure_Property( IZTypeMap typeMap ) : base( typeMap, "AiDisclosure", "aiDisclosure", typeof( WebPageDocumentBookAiDisclosure ), defaultValue: default, selectionSets: new HashSet<string>{null}, authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		var val = oc.AiDisclosure;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBook ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBook)}" );
		// The whole disclosure object is replaced by what ZTypeDescriptor.RequireReference
		// returns; its fields are not updated one by one here.
		oc.AiDisclosure = ZTypeDescriptor.RequireReference<WebPageDocumentBookAiDisclosure>( val, "AiDisclosure" );
	}
}
}
