/*
 * Describes JoinedJamSession, an object that pairs a JamMember with a JamSession, to the IZ type
 * map. The object descriptor loads seven property descriptors in a fixed order. The Member and
 * Session descriptors defined here read and write their values by casting the target to
 * JoinedJamSession and passing incoming values through ZTypeDescriptor.RequireReference.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Types.Objects
{
    public class JoinedJamSessionObjectDescriptor : ZObjectDescriptor
    {
	    /// <summary>
	    /// Both the isOutput and isInput flags are false. Member and Session are registered first,
	    /// followed by five properties carrying the same names as the inherited ones on JamSession.
	    /// </summary>
	    public JoinedJamSessionObjectDescriptor(IZTypeMap typeMap) : base (typeMap, "JoinedJamSession", "JoinedJamSessionInput", typeof(JoinedJamSession), /*isOutput*/false, /*isInput*/false, 0)
		{
			LoadProperty(new JoinedJamSessionObjectDescriptor_Member_Property(typeMap));
			LoadProperty(new JoinedJamSessionObjectDescriptor_Session_Property(typeMap));
			LoadProperty(new JoinedJamSessionObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new JoinedJamSessionObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new JoinedJamSessionObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new JoinedJamSessionObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new JoinedJamSessionObjectDescriptor_Context_Property(typeMap));
		}
    }
    
	public class JoinedJamSessionObjectDescriptor_Member_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Settable and visible on both sides, with a valid-values set holding a single null entry
		/// and the nullable flag false.
		/// </summary>
		public JoinedJamSessionObjectDescriptor_Member_Property(IZTypeMap typeMap) : base (typeMap, "Member", "member", typeof(JamMember), /*default value*/null, /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			JoinedJamSession m = o as JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession");
			return m.Member;
		}

		public override void SetValue(object o, object val)
		{
			JoinedJamSession m = o as JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession");
			// The incoming value is checked as a JamMember by RequireReference before it replaces
			// the current member.
			m.Member = ZTypeDescriptor.RequireReference<JamMember>(val, nameof(m.Member));
		}
	}
	
	public class JoinedJamSessionObjectDescriptor_Session_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Declared like Member but typed as JamSession, so the same cast guard and
		/// RequireReference step apply.
		/// </summary>
		public JoinedJamSessionObjectDescriptor_Session_Property(IZTypeMap typeMap) : base (typeMap, "Session", "session", typeof(JamSession), /*default value*/null, /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			JoinedJamSession m = o as JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession");
			return m.Session;
		}

		public override void SetValue(object o, object val)
		{
			JoinedJamSession m = o as JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession");
			m.Session = ZTypeDescriptor.RequireReference<JamSession>(val, nameof(m.Session));
		}
	}
}
