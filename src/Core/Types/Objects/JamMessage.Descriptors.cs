/*
 * Exposes parts of JamMessage to the IZ type map. The Context property descriptor reads and writes
 * the message's context while keeping it out of both input and output. The two method descriptors
 * wrap the message's GetMember and GetSession as parameterless queries.
 * JamMessageTypeObjectDescriptor registers JamMessageType as an input-only type with no members
 * loaded. Every accessor first casts the target object to JamMessage.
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
	public class JamMessageObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public JamMessageObjectDescriptor_Context_Property(IZTypeMap typeMap) : base (typeMap, "Context", "context", typeof(IZContext), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			// A target that is not a JamMessage fails with the typed message. A null target also
			// ends in NullReferenceException, raised by o.GetType() while the message is being
			// built.
			JamMessage m = o as JamMessage ?? throw new NullReferenceException($"{o.GetType()} is not a JamMessage");
			return m.Context;
		}

		public override void SetValue(object o, object val)
		{
			JamMessage m = o as JamMessage ?? throw new NullReferenceException($"{o.GetType()} is not a JamMessage");
			m.Context = ZTypeDescriptor.RequireReference<IZContext>(val, nameof(m.Context));
		}
	}
    
    public class JamMessageObjectDescriptor_GetMember_Method : ZMethodDescriptor
    {
	    /// <summary>
	    /// Declared as a parameterless Query whose result may be null, whereas GetSession below is
	    /// declared non-nullable.
	    /// </summary>
	    public JamMessageObjectDescriptor_GetMember_Method(IZTypeMap typeMap) : base (typeMap, "GetMember", ApiExecutionType.Query, /*parameters*/new List<ZParameterDescriptor>(), /*output type*/typeof(JamMember), /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/true)
		{
		}

		public override object Invoke(IZContext context, object o, params object[] args)
		{
			// The context and args parameters are not read; the call forwards straight to the
			// message.
			JamMessage m = o as JamMessage ?? throw new NullReferenceException($"{o.GetType()} is not a JamMessage");
			return m.GetMember();
		}
    }
    
    public class JamMessageObjectDescriptor_GetSession_Method : ZMethodDescriptor
    {
	    public JamMessageObjectDescriptor_GetSession_Method(IZTypeMap typeMap) : base (typeMap, "GetSession", ApiExecutionType.Query, /*parameters*/new List<ZParameterDescriptor>(), /*output type*/typeof(JamSession), /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/false)
		{
		}

		public override object Invoke(IZContext context, object o, params object[] args)
		{
			JamMessage m = o as JamMessage ?? throw new NullReferenceException($"{o.GetType()} is not a JamMessage");
			return m.GetSession();
		}
    }
    
    public class JamMessageTypeObjectDescriptor : ZObjectDescriptor
    {
	    /// <summary>
	    /// Flags are isOutput false and isInput true, and this constructor loads no properties or
	    /// methods.
	    /// </summary>
	    public JamMessageTypeObjectDescriptor(IZTypeMap typeMap) : base (typeMap, "JamMessageType", "JamMessageType", typeof(JamMessageType), /*isOutput*/false, /*isInput*/true, 0)
		{
		}
    }
}
