/*
 * Gets and sets UserPracticeDay.KeySignatureTime, held as a string, for the IZ type map; it is
 * settable but, unlike the counter properties, not observable.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_KeySignatureTime_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_KeySignatureTime_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "KeySignatureTime", "keySignatureTime", typeof(string), null, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.KeySignatureTime; }
		/// <summary>
		/// The value passes through RequireReference&lt;string&gt; with the name
		/// "KeySignatureTime", and no parsing of the string happens here.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.KeySignatureTime = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "KeySignatureTime"); }
	}
	
}
