/*
 * Exposes MaxCaptionBytes, an int on WebPageMediaLimits, for reading and writing, with 0 passed to
 * the base as the default.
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
	public class WebPageMediaLimitsObjectDescriptor_MaxCaptionBytes_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_MaxCaptionBytes_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"MaxCaptionBytes",
				"maxCaptionBytes",
				typeof(int),
				0,
				new HashSet<string>(),
				null,
				false )
		{
			// Pairs with SetValue, which maps a null value to 0 and unboxes anything else as int;
			// a boxed long or short throws InvalidCastException instead of converting.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// Boxes the int for the caller; any target that is not a WebPageMediaLimits, null
			// included, ends in NullReferenceException.
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxCaptionBytes;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxCaptionBytes = (int) (val ?? (object) 0);
		}
	}
}
