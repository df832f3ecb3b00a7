/*
 * Reads and replaces PackagedFileIds, a List<string> on a WebPageMediaLibrary. Unlike Assets and
 * Limits, it hands the base an empty set, and it sets no ignore flags, making it one of three
 * library members that are settable and not ignored.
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
	public class WebPageMediaLibraryObjectDescriptor_PackagedFileIds_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLibraryObjectDescriptor_PackagedFileIds_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"PackagedFileIds",
				"packagedFileIds",
				typeof(List<string>),
				null,
				new HashSet<string>(),
				null,
				false )
		{
			// Goes with the SetValue override, which stores the result of
			// ZTypeDescriptor.RequireReference<List<string>> for the incoming value, labelled
			// PackagedFileIds.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// The as-cast accepts a WebPageMediaLibrary or a subclass; any other target throws
			// NullReferenceException naming its runtime type.
			return ((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).PackagedFileIds;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).PackagedFileIds = ZTypeDescriptor.RequireReference<List<string>>(val, nameof(WebPageMediaLibrary.PackagedFileIds));
		}
	}
}
