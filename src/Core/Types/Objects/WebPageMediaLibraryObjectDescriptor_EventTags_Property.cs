/*
 * Gives the type map read access to the EventTags dictionary of a WebPageMediaLibrary; no SetValue
 * is overridden and IsSettable is not set.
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
	public class WebPageMediaLibraryObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLibraryObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"EventTags",
				"eventTags",
				typeof(Dictionary<string, object>),
				null,
				new HashSet<string>(),
				null,
				false )
		{
			// Ignored for input and output, with IsInherited set as well, as on EventProperties.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// A target of another type throws NullReferenceException whose message names that
			// type; a null target fails in o.GetType() with a NullReferenceException of its own.
			return ((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).EventTags;
		}
	}
}
