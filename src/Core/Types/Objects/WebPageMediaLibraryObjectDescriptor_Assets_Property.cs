/*
 * Reads and replaces the Assets list, a List<WebPageMediaAsset>, on a WebPageMediaLibrary. It sets
 * no ignore flags and, like Limits, passes the base a set holding a single null entry, where Uuid
 * and Context pass an empty set.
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
	public class WebPageMediaLibraryObjectDescriptor_Assets_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLibraryObjectDescriptor_Assets_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"Assets",
				"assets",
				typeof(List<WebPageMediaAsset>),
				null,
				new HashSet<string>{null},
				null,
				false )
		{
			// Matches the SetValue override, which stores what
			// ZTypeDescriptor.RequireReference<List<WebPageMediaAsset>> returns for the incoming
			// value, labelled with the member name Assets.
			IsSettable = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// A target that is not a WebPageMediaLibrary, or a subclass of it, throws
			// NullReferenceException naming its runtime type.
			return ((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).Assets;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).Assets = ZTypeDescriptor.RequireReference<List<WebPageMediaAsset>>(val, nameof(WebPageMediaLibrary.Assets));
		}
	}
}
