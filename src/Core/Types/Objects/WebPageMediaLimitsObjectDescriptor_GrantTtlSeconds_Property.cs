/*
 * Reads and writes the GrantTtlSeconds int of a WebPageMediaLimits for the type map, declaring 0
 * as the base default.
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
	public class WebPageMediaLimitsObjectDescriptor_GrantTtlSeconds_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_GrantTtlSeconds_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"GrantTtlSeconds",
				"grantTtlSeconds",
				typeof(int),
				0,
				new HashSet<string>(),
				null,
				false )
		{
			// SetValue turns null into 0, matching that default, and otherwise unboxes; the box
			// must hold an int, so a boxed 30 is stored but a boxed 30L throws
			// InvalidCastException.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// The int is returned boxed as object; a target that is not a WebPageMediaLimits
			// throws NullReferenceException naming its runtime type.
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).GrantTtlSeconds;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).GrantTtlSeconds = (int) (val ?? (object) 0);
		}
	}
}
