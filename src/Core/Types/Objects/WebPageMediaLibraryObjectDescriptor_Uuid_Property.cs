/*
 * Read-only descriptor for the Uuid string of a WebPageMediaLibrary; with no SetValue override,
 * the type map can read the value but not assign it.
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
	public class WebPageMediaLibraryObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLibraryObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"Uuid",
				"uuid",
				typeof(string),
				null,
				new HashSet<string>(),
				null,
				false )
		{
			// Ignored on input and output and marked inherited, unlike the settable Limits, Assets
			// and PackagedFileIds.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// A target of another type throws NullReferenceException with its type in the message.
			return ((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).Uuid;
		}
	}
}
