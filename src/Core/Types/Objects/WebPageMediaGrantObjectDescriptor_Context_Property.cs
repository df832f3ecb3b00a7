/*
 * Describes the Context member of WebPageMediaGrant to the type map under the names "Context" and
 * "context", with declared type IZContext, and both reads it from a grant and replaces it on one.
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
	public class WebPageMediaGrantObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		//---------------------------------------------------------------
		public WebPageMediaGrantObjectDescriptor_Context_Property(IZTypeMap typeMap)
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
			IsInputIgnored = true;
			IsOutputIgnored = true;
			// Goes with the SetValue override below, which casts the target the same way GetValue
			// does and stores what ZTypeDescriptor.RequireReference<IZContext> returns for the
			// incoming value.
			IsSettable = true;
			IsInherited = true;
		}

		//---------------------------------------------------------------
		public override object GetValue(object o)
		{
			// A target of any other type throws NullReferenceException naming its runtime type; a
			// null target also ends in NullReferenceException, thrown by o.GetType() while the
			// message is built.
			return ((o as WebPageMediaGrant) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaGrant", o.GetType()))).Context;
		}

		//---------------------------------------------------------------
		public override void SetValue(object o, object val)
		{
			((o as WebPageMediaGrant) ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMediaGrant", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, nameof(WebPageMediaGrant.Context));
		}
	}
}
