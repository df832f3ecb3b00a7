/*
 * Exposes PendingBytes, a long on WebPageMediaLimits with default 0L, for both reading and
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
	public class WebPageMediaLimitsObjectDescriptor_PendingBytes_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_PendingBytes_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"PendingBytes",
				"pendingBytes",
				typeof(long),
				0L,
				new HashSet<string>(),
				null,
				false )
		{
			// SetValue replaces null with 0L and otherwise requires a boxed long, so 4096L is
			// stored and a boxed int 4096 throws InvalidCastException.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// Any target that is not a WebPageMediaLimits throws NullReferenceException whose
			// message names its runtime type.
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).PendingBytes;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).PendingBytes = (long) (val ?? (object) 0L);
		}
	}
}
