/*
 * Read-only descriptor for UserOnboarding.Log, typed IZLogger, that gives the IZ type map a getter
 * and no setter.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>{}, null, false) 
		{
			// Ignored for input and output and marked inherited, while IsSettable keeps whatever
			// value the base class gives it.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.Log; }
	}
	
}
