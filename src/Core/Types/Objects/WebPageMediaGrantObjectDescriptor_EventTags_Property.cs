/*
 * Gives the type map read access to the EventTags dictionary, a Dictionary<string, object>, on a
 * WebPageMediaGrant; no setter is defined, so IsSettable stays unset.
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
	public class WebPageMediaGrantObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaGrantObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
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
			// Marked ignored for both input and output, like EventProperties on the same type.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// Returns the member as object; a target that is not a WebPageMediaGrant throws
			// NullReferenceException carrying its runtime type name.
			return ((o as WebPageMediaGrant) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaGrant", o.GetType()))).EventTags;
		}
	}
}
