/*
 * Reads and writes PendingAssets, an int on WebPageMediaLimits with default 0; it is settable like
 * the Max members.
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
	public class WebPageMediaLimitsObjectDescriptor_PendingAssets_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_PendingAssets_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"PendingAssets",
				"pendingAssets",
				typeof(int),
				0,
				new HashSet<string>(),
				null,
				false )
		{
			// SetValue turns null into 0 and unboxes the rest as int; a boxed 3 is stored, while a
			// boxed 3L throws InvalidCastException.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// The as-cast lets WebPageMediaLimits and its subclasses through; every other target
			// ends in NullReferenceException naming its runtime type.
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).PendingAssets;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).PendingAssets = (int) (val ?? (object) 0);
		}
	}
}
