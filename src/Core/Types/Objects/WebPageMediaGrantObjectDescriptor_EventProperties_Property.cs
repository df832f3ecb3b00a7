/*
 * Exposes the EventProperties dictionary of a WebPageMediaGrant to the type map as a read-only
 * member: it declares no SetValue override and leaves IsSettable unset.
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
	public class WebPageMediaGrantObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaGrantObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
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
			// Input and output are both marked ignored, as in the grant's EventTags, Log and
			// Context descriptors.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// The as-cast accepts WebPageMediaGrant or a subclass of it; any other target, null
			// included, ends in NullReferenceException.
			return ((o as WebPageMediaGrant) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaGrant", o.GetType()))).EventProperties;
		}
	}
}
