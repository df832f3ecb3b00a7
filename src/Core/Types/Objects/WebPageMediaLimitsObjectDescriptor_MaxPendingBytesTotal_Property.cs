/*
 * Exposes MaxPendingBytesTotal, a long on WebPageMediaLimits with default 0L, for both reading and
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
	public class WebPageMediaLimitsObjectDescriptor_MaxPendingBytesTotal_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_MaxPendingBytesTotal_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"MaxPendingBytesTotal",
				"maxPendingBytesTotal",
				typeof(long),
				0L,
				new HashSet<string>(),
				null,
				false )
		{
			// SetValue stores 0L for null and otherwise requires a boxed long; a boxed int of the
			// same numeric value throws InvalidCastException. As a long, the value can reach
			// 9,223,372,036,854,775,807.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// Throws NullReferenceException naming the runtime type when the target is not a
			// WebPageMediaLimits.
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxPendingBytesTotal;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxPendingBytesTotal = (long) (val ?? (object) 0L);
		}
	}
}
