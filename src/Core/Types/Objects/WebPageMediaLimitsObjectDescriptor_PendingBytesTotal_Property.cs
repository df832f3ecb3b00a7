/*
 * Reads and writes PendingBytesTotal, a long on WebPageMediaLimits declared with default 0L, the
 * same type as MaxPendingBytesTotal.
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
	public class WebPageMediaLimitsObjectDescriptor_PendingBytesTotal_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_PendingBytesTotal_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"PendingBytesTotal",
				"pendingBytesTotal",
				typeof(long),
				0L,
				new HashSet<string>(),
				null,
				false )
		{
			// SetValue stores 0L for null and unboxes anything else as long; passing a boxed int 0
			// instead of 0L throws InvalidCastException.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// The long is returned boxed; a wrong-typed target throws NullReferenceException with
			// its type name, and a null target throws from o.GetType().
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).PendingBytesTotal;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).PendingBytesTotal = (long) (val ?? (object) 0L);
		}
	}
}
