/*
 * Exposes MaxPendingSamplesPerUser, an int on WebPageMediaLimits defaulting to 0, for reading and
 * writing.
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
	public class WebPageMediaLimitsObjectDescriptor_MaxPendingSamplesPerUser_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_MaxPendingSamplesPerUser_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"MaxPendingSamplesPerUser",
				"maxPendingSamplesPerUser",
				typeof(int),
				0,
				new HashSet<string>(),
				null,
				false )
		{
			// SetValue maps null to 0 and unboxes as int, so a boxed 5 is stored and a boxed 5L
			// throws InvalidCastException; there is no conversion between numeric types.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// Returns the int boxed as object; a target of another type throws
			// NullReferenceException, and so does a null one, from o.GetType().
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxPendingSamplesPerUser;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxPendingSamplesPerUser = (int) (val ?? (object) 0);
		}
	}
}
