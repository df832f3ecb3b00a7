/*
 * Gets and sets UserOnboarding.Id, a string, for the IZ type map; the constructor marks it
 * settable and inherited.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.Id; }
		/// <summary>
		/// The value is assigned through RequireReference&lt;string&gt; with the name "Id", so any
		/// null handling and type check depend on that helper and not on a cast here.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); v.Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id"); }
	}
	
}
