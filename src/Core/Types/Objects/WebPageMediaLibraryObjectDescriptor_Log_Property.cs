/*
 * Exposes the IZLogger in the Log member of a WebPageMediaLibrary for reading only; there is no
 * SetValue override.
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
	public class WebPageMediaLibraryObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLibraryObjectDescriptor_Log_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"Log",
				"log",
				typeof(IZLogger),
				null,
				new HashSet<string>(),
				null,
				false )
		{
			// Neither taken on input nor written on output, with IsInherited set, like the
			// library's Uuid and event members.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// Any target that is not a WebPageMediaLibrary throws NullReferenceException with its
			// type name; a null target throws from o.GetType().
			return ((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).Log;
		}
	}
}
