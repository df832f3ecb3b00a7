/*
 * Reads and replaces the IZContext held in the Context member of a WebPageMediaLibrary, registered
 * under the names "Context" and "context".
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
	public class WebPageMediaLibraryObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaLibraryObjectDescriptor_Context_Property(IZTypeMap typeMap)
			: base
			( typeMap,
				"Context",
				"context",
				typeof(IZContext),
				null,
				new HashSet<string>(),
				null,
				false )
		{
			// Hidden from input and output; among the library members that carry these flags, it
			// is the only one that is settable.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			// SetValue casts the target as GetValue does and stores the result of
			// ZTypeDescriptor.RequireReference<IZContext> for the incoming value.
			IsSettable = true;
			IsInherited = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// A non-library target throws NullReferenceException naming its type; a null target
			// also throws NullReferenceException, from o.GetType() while the message is formatted.
			return ((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).Context;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaLibrary) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaLibrary", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, nameof(WebPageMediaLibrary.Context));
		}
	}
}
