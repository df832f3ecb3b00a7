/*
 * Gives read access to the EventTags dictionary of a WebPageDocumentBookFile under the name
 * "eventTags".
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
public class WebPageDocumentBookFileObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
	public WebPageDocumentBookFileObjectDescriptor_EventTags_Property( IZTypeMap typeMap ) : base( typeMap, "EventTags", "eventTags", typeof( Dictionary<System.String, System.Object> ), defaultValue: default, selectionSets: new HashSet<string>(), authorize: default ) {
		IsInputIgnored = true;
		// Uses the same flags as the other inherited, non-settable file descriptors:
		// EventProperties, Log and Uuid.
		IsOutputIgnored = true;
		IsInherited = true;
	}

	public override object GetValue( object o ) {
		var oc = o as WebPageDocumentBookFile ?? throw new NullReferenceException( $"{o.GetType()} is not a {nameof(WebPageDocumentBookFile)}" );
		// The dictionary is returned by reference, not copied.
		var val = oc.EventTags;
		return val;
	}
}
}
