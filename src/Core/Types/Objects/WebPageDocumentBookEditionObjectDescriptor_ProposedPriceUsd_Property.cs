/*
 * Maps the decimal ProposedPriceUsd of a WebPageDocumentBookEdition, named "proposedPriceUsd", as
 * a settable property with 0M as the declared default.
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
public class WebPageDocumentBookEditionObjectDescriptor_ProposedPriceUsd_Property : ZPropertyDescriptor {
	public WebPageDocumentBookEditionObjectDescriptor_ProposedPriceUsd_Property( IZTypeMap typeMap ) : base( typeMap, "ProposedPriceUsd", "proposedPriceUsd", typeof( System.Decimal ), defaultValue: 0M, selectionSets: new HashSet<string>(), authorize: default ) {
		IsSettable = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		var val = oc.ProposedPriceUsd;
		return val;
	}

	public override void SetValue( object o, object val ) {
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		// Null is stored as 0M and a boxed decimal such as 9.99M passes through. A boxed double
		// 9.99 or int 10 throws InvalidCastException, since unboxing to decimal needs a decimal.
		oc.ProposedPriceUsd = (System.Decimal)( val ?? 0M );
	}
}
}
