/*
 * Reads and writes MaxPendingBytesPerAuthor, one of the long members of WebPageMediaLimits,
 * declaring 0L as its default.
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
	public class WebPageMediaLimitsObjectDescriptor_MaxPendingBytesPerAuthor_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_MaxPendingBytesPerAuthor_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"MaxPendingBytesPerAuthor",
				"maxPendingBytesPerAuthor",
				typeof(long),
				0L,
				new HashSet<string>(),
				null,
				false )
		{
			// SetValue replaces null with 0L and unboxes as long; a plain boxed int such as
			// 1048576 throws InvalidCastException, so callers must pass 1048576L.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// The long is returned boxed; a target that is not a WebPageMediaLimits throws
			// NullReferenceException, and a null target throws from o.GetType().
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxPendingBytesPerAuthor;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxPendingBytesPerAuthor = (long) (val ?? (object) 0L);
		}
	}
}
