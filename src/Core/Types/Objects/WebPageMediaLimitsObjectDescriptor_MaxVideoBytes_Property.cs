/*
 * Reads and writes MaxVideoBytes on a WebPageMediaLimits, declared int with default 0, like
 * MaxImageBytes.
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
	public class WebPageMediaLimitsObjectDescriptor_MaxVideoBytes_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor_MaxVideoBytes_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"MaxVideoBytes",
				"maxVideoBytes",
				typeof(int),
				0,
				new HashSet<string>(),
				null,
				false )
		{
			// Because the member is int, SetValue accepts at most 2,147,483,647; a larger size
			// would have to be boxed as long, and any long throws InvalidCastException. Null
			// becomes 0.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// A target that is not a WebPageMediaLimits throws NullReferenceException naming its
			// type.
			return ((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxVideoBytes;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLimits) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLimits", o.GetType()))).MaxVideoBytes = (int) (val ?? (object) 0);
		}
	}
}
