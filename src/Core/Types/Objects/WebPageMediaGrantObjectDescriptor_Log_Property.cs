/*
 * Lets the type map read the Log member, typed IZLogger, from a WebPageMediaGrant; there is no
 * SetValue, so this descriptor can only read the logger.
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
	public class WebPageMediaGrantObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaGrantObjectDescriptor_Log_Property(IZTypeMap typeMap)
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
			// Kept out of input and output, with IsInherited set, the same three flags as on the
			// grant's event members.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// A wrong-typed target throws NullReferenceException with its type in the message; a
			// null one fails inside o.GetType().
			return ((o as WebPageMediaGrant) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaGrant", o.GetType()))).Log;
		}
	}
}
