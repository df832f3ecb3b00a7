/*
 * Read-only descriptor for the EventProperties dictionary of a WebPageMediaLibrary, declared as
 * Dictionary<string, object>; it overrides only GetValue.
 */
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
	//-------------------------------------------------------------------
	public class WebPageMediaLibraryObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLibraryObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"EventProperties",
				"eventProperties",
				typeof(Dictionary<string, object>),
				null,
				new HashSet<string>(),
				null,
				false )
		{
			// Kept out of both input and output, with IsInherited set, the same flags as EventTags
			// and Log on the library.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// The as-cast admits WebPageMediaLibrary and its subclasses; anything else throws
			// NullReferenceException with the target's type in the message.
			return ((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).EventProperties;
		}
	}
}
