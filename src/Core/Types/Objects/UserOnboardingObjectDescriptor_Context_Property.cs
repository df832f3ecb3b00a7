/*
 * Describes UserOnboarding.Context, typed IZContext, for the IZ type map; the constructor sets
 * four flags, so it is settable and inherited yet ignored for input and output.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>{}, null, false) 
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		/// <summary>
		/// A target that is not a UserOnboarding throws NullReferenceException naming its runtime
		/// type; a null target also ends in NullReferenceException, raised by the GetType call in
		/// the message.
		/// </summary>
		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.Context; }
		/// <summary>
		/// The value passes through RequireReference with the name "Context" before it is assigned,
		/// unlike the nullable date setters, which cast with as.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); v.Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context"); }
	}
	
}
