/*
 * Reads and replaces the Limits member of a WebPageMediaLibrary, typed WebPageMediaLimits, whose
 * own members WebPageMediaLimitsObjectDescriptor registers. Like Assets, it passes the base a set
 * with one null entry.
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
	public class WebPageMediaLibraryObjectDescriptor_Limits_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLibraryObjectDescriptor_Limits_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"Limits",
				"limits",
				typeof(WebPageMediaLimits),
				null,
				new HashSet<string>{null},
				null,
				false )
		{
			// Matches the SetValue override, which stores what
			// ZTypeDescriptor.RequireReference<WebPageMediaLimits> returns for the incoming value,
			// labelled Limits.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// Returns the limits value as object; a target that is not a WebPageMediaLibrary
			// throws NullReferenceException naming its type.
			return ((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).Limits;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).Limits = ZTypeDescriptor.RequireReference<WebPageMediaLimits>(val, nameof(WebPageMediaLibrary.Limits));
		}
	}
}
