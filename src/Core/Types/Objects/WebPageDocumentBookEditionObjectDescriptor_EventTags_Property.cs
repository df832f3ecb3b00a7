/*
 * Read-only accessor for the EventTags of a WebPageDocumentBookEdition, named "eventTags" and
 * declared with the same Dictionary<string, object> type as EventProperties.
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
public class WebPageDocumentBookEditionObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
	public WebPageDocumentBookEditionObjectDescriptor_EventTags_Property( IZTypeMap typeMap ) : base( typeMap, "EventTags", "eventTags", typeof( Dictionary<System.String, System.Object> ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		// These flags match EventProperties, Log and Uuid, and IsSettable is not set here.
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) {
		// A wrong object type throws NullReferenceException, not InvalidCastException.
		var oc = o as WebPageDocumentBookEdition ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookEdition)}" );
		var val = oc.EventTags;
		return val;
	}
}
}
