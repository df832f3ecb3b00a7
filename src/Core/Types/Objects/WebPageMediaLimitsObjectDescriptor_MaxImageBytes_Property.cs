/*
 * Gives the type map get and set access to MaxImageBytes, an int on WebPageMediaLimits whose
 * declared default is 0.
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
	public class WebPageMediaLimitsObjectDescriptor_MaxImageBytes_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_MaxImageBytes_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"MaxImageBytes",
				"maxImageBytes",
				typeof(int),
				0,
				new HashSet<string>(),
				null,
				false )
		{
			// SetValue stores 0 for a null value; otherwise the value must be a boxed int, so a
			// boxed 500 is stored while 500L throws InvalidCastException. As an int, the value is
			// capped at 2,147,483,647.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// A wrong-typed target throws NullReferenceException with its type in the message; a
			// null one throws from o.GetType().
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxImageBytes;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxImageBytes = (int) (val ?? (object) 0);
		}
	}
}
