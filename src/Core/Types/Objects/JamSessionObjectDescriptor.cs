/*
 * Describes JamSession to the IZ type map so generic code can read, write and call its members by
 * name without knowing the concrete type. The object descriptor's constructor builds one
 * descriptor per property and per method and hands each to LoadProperty or LoadMethod. Each
 * descriptor resolves its value on demand by casting the target object to JamSession and touching
 * the matching member. Flags set in each constructor say whether a value is settable, hidden from
 * input and output, or inherited. Collection properties also name a child link and mark it for
 * cascading delete.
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
    public class JamSessionObjectDescriptor : ZObjectDescriptor
    {
	    /// <summary>
	    /// Both the isOutput and isInput flags are false, yet the input name JamSessionInput is
	    /// still passed. Registration order follows the calls below: twenty properties, then three
	    /// methods, all built from the same typeMap.
	    /// </summary>
	    public JamSessionObjectDescriptor(IZTypeMap typeMap) : base (typeMap, "JamSession", "JamSessionInput", typeof(JamSession), /*isOutput*/false, /*isInput*/false, 0)
		{
			LoadProperty(new JamSessionObjectDescriptor_Key_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Host_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_HostId_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Members_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Guests_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Messages_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Links_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Discriminator_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_InvitePath_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_CreatedAt_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_OpenedAt_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_ClosedAt_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_ItemId_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new JamSessionObjectDescriptor_Context_Property(typeMap));
			LoadMethod(new JamSessionObjectDescriptor_GetHost_Method(typeMap));
			LoadMethod(new JamSessionObjectDescriptor_GetGuests_Method(typeMap));
			LoadMethod(new JamSessionObjectDescriptor_GetLinks_Method(typeMap));
		}
    }
    
	/// <summary>
	/// Each property class below follows one pattern. Its base call passes the exposed name, the
	/// camelCase wire name, the member type, no default, a valid-values set, no authorize value and
	/// a nullable flag. IsSettable = true appears in exactly the classes that also override
	/// SetValue, so keep the two together when adding a property.
	/// </summary>
	public class JamSessionObjectDescriptor_Key_Property : ZPropertyDescriptor
	{
		public JamSessionObjectDescriptor_Key_Property(IZTypeMap typeMap) : base (typeMap, "Key", "key", typeof(string), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			// A wrong target type throws NullReferenceException with the typed message. A null
			// target throws the same exception type from o.GetType() inside the message.
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Key;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			// The incoming value goes through ZTypeDescriptor.RequireReference with the member
			// name before it is assigned; the other reference-typed setters here do the same.
			m.Key = ZTypeDescriptor.RequireReference<System.String>(val, nameof(m.Key));
		}
	}
	
	public class JamSessionObjectDescriptor_Host_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Unlike Key, the valid-values set here holds a single null entry; Guests and Links are
		/// declared the same way.
		/// </summary>
		public JamSessionObjectDescriptor_Host_Property(IZTypeMap typeMap) : base (typeMap, "Host", "host", typeof(JamMember), /*default value*/null, /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Host;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			m.Host = ZTypeDescriptor.RequireReference<JamMember>(val, nameof(m.Host));
		}
	}
	
	public class JamSessionObjectDescriptor_HostId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Declared with typeof(System.String), which is the same type as the typeof(string) used
		/// by Key.
		/// </summary>
		public JamSessionObjectDescriptor_HostId_Property(IZTypeMap typeMap) : base (typeMap, "HostId", "hostId", typeof(System.String), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.HostId;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			m.HostId = ZTypeDescriptor.RequireReference<System.String>(val, nameof(m.HostId));
		}
	}
	
	public class JamSessionObjectDescriptor_Members_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Hidden from both input and output and never marked settable, so the list can be read
		/// through GetValue but not assigned through this descriptor.
		/// </summary>
		public JamSessionObjectDescriptor_Members_Property(IZTypeMap typeMap) : base (typeMap, "Members", "members", typeof(List<JamMember>), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Members;
		}

		// No SetValue override for Members.  It's not settable
	}
	
	public class JamSessionObjectDescriptor_Guests_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The child link is named GuestSession here, whereas Messages and Links both use Session.
		/// The link is marked ApiDeleteBehavior.Cascade.
		/// </summary>
		public JamSessionObjectDescriptor_Guests_Property(IZTypeMap typeMap) : base (typeMap, "Guests", "guests", typeof(List<JamMember>), /*default value*/null, /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
			ChildPropertyName = "GuestSession";
			ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Guests;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			m.Guests = ZTypeDescriptor.RequireReference<List<JamMember>>(val, nameof(m.Guests));
		}
	}
	
	public class JamSessionObjectDescriptor_Messages_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Settable list of messages whose child link is Session with cascading delete; its
		/// valid-values set is empty, unlike Guests and Links.
		/// </summary>
		public JamSessionObjectDescriptor_Messages_Property(IZTypeMap typeMap) : base (typeMap, "Messages", "messages", typeof(List<JamMessage>), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
			ChildPropertyName = "Session";
			ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Messages;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			m.Messages = ZTypeDescriptor.RequireReference<List<JamMessage>>(val, nameof(m.Messages));
		}
	}
	
	public class JamSessionObjectDescriptor_Links_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Same child link name and delete behaviour as Messages, but with the single-null
		/// valid-values set used by Guests.
		/// </summary>
		public JamSessionObjectDescriptor_Links_Property(IZTypeMap typeMap) : base (typeMap, "Links", "links", typeof(List<JamMemberLink>), /*default value*/null, /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
			ChildPropertyName = "Session";
			ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Links;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			m.Links = ZTypeDescriptor.RequireReference<List<JamMemberLink>>(val, nameof(m.Links));
		}
	}
	
	public class JamSessionObjectDescriptor_Discriminator_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// A plain settable string exposed on both sides, with the same shape as Key.
		/// </summary>
		public JamSessionObjectDescriptor_Discriminator_Property(IZTypeMap typeMap) : base (typeMap, "Discriminator", "discriminator", typeof(string), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Discriminator;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			m.Discriminator = ZTypeDescriptor.RequireReference<System.String>(val, nameof(m.Discriminator));
		}
	}
	
	public class JamSessionObjectDescriptor_InvitePath_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Hidden from input and output and not settable, so it is read-only through this
		/// descriptor.
		/// </summary>
		public JamSessionObjectDescriptor_InvitePath_Property(IZTypeMap typeMap) : base (typeMap, "InvitePath", "invitePath", typeof(string), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.InvitePath;
		}

		// No SetValue override for InvitePath.  It's not settable
	}
	
	public class JamSessionObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// A non-nullable DateTime, so its setter handles null itself rather than through
		/// RequireReference.
		/// </summary>
		public JamSessionObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base (typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.CreatedAt;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			// A null value stores default(DateTime), which is DateTime.MinValue. A boxed DateTime
			// is unboxed as is. Any other type, such as a string, throws InvalidCastException from
			// the cast.
			m.CreatedAt = (val == null ? default(System.DateTime) : (System.DateTime)val);
		}
	}
	
	public class JamSessionObjectDescriptor_OpenedAt_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Declared as DateTime? with the nullable flag true; OpenedAt, ClosedAt and KeyId are the
		/// properties here that set it.
		/// </summary>
		public JamSessionObjectDescriptor_OpenedAt_Property(IZTypeMap typeMap) : base (typeMap, "OpenedAt", "openedAt", typeof(DateTime?), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/true)
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.OpenedAt;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			// The as-cast never throws. A boxed DateTime is stored, while null or a value of
			// another type, such as the string "x", quietly sets OpenedAt to null.
			m.OpenedAt = val as DateTime?;
		}
	}
	
	public class JamSessionObjectDescriptor_ClosedAt_Property : ZPropertyDescriptor
	{
		public JamSessionObjectDescriptor_ClosedAt_Property(IZTypeMap typeMap) : base (typeMap, "ClosedAt", "closedAt", typeof(DateTime?), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/true)
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.ClosedAt;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			// Same conversion as OpenedAt: a value that is not a DateTime becomes null instead of
			// raising an error.
			m.ClosedAt = val as DateTime?;
		}
	}
	
	// Id is inherited from ZObject
	public class JamSessionObjectDescriptor_Id_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Of the inherited properties here, this is the one left visible in input and output, and
		/// it is settable.
		/// </summary>
		public JamSessionObjectDescriptor_Id_Property(IZTypeMap typeMap) : base (typeMap, "Id", "id", typeof(System.String), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Id;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			m.Id = ZTypeDescriptor.RequireReference<System.String>(val, nameof(m.Id));
		}
	}
	
	// KeyId is inherited from ZObject
	public class JamSessionObjectDescriptor_KeyId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Of all the inherited properties here, this is the one declared with nullable true. It is
		/// hidden and has no setter.
		/// </summary>
		public JamSessionObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base (typeMap, "KeyId", "keyId", typeof(string), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/true)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.KeyId;
		}

		// No SetValue override for KeyId.  It's not settable
	}
	
	// ItemId is inherited from ZObject
	public class JamSessionObjectDescriptor_ItemId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Hidden, inherited and read-only, with the same flags as Uuid below.
		/// </summary>
		public JamSessionObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base (typeMap, "ItemId", "itemId", typeof(string), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.ItemId;
		}

		// No SetValue override for ItemId.  It's not settable
	}
	
	// Uuid is inherited from ZObject
	public class JamSessionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public JamSessionObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base (typeMap, "Uuid", "uuid", typeof(string), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Uuid;
		}

		// No SetValue override for Uuid.  It's not settable
	}
	
	// EventProperties is inherited from ZObject
	public class JamSessionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Typed as Dictionary&lt;string,object&gt;; it is hidden and read-only here, so it is
		/// never filled from input.
		/// </summary>
		public JamSessionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base (typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string,object>), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.EventProperties;
		}

		// No SetValue override for EventProperties.  It's not settable
	}
	
	// EventTags is inherited from ZObject
	public class JamSessionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Declared with the same Dictionary&lt;string,object&gt; type and flags as
		/// EventProperties.
		/// </summary>
		public JamSessionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base (typeMap, "EventTags", "eventTags", typeof(Dictionary<string,object>), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.EventTags;
		}

		// No SetValue override for EventTags.  It's not settable
	}
	
	// Log is inherited from ZObject
	public class JamSessionObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Exposes the object's IZLogger for reading; it is hidden from both input and output.
		/// </summary>
		public JamSessionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base (typeMap, "Log", "log", typeof(IZLogger), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Log;
		}

		// No SetValue override for Log.  It's not settable
	}
	
	// Context is inherited from ZObject
	public class JamSessionObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Among the properties hidden from both input and output, this is the one marked settable,
		/// so the context can be assigned in code while staying off the wire.
		/// </summary>
		public JamSessionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base (typeMap, "Context", "context", typeof(IZContext), /*default value*/null, /*valid values*/new HashSet<string>(), /*authorize*/null, /*nullable*/false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.Context;
		}

		public override void SetValue(object o, object val)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			// The assigned value goes through RequireReference, checked as IZContext.
			m.Context = ZTypeDescriptor.RequireReference<IZContext>(val, nameof(m.Context));
		}
	}
	
    /// <summary>
    /// Each method class wraps one parameterless JamSession method as a Query. Invoke ignores its
    /// context and args and returns the method's result unchanged.
    /// </summary>
    public class JamSessionObjectDescriptor_GetHost_Method : ZMethodDescriptor
    {
	    public JamSessionObjectDescriptor_GetHost_Method(IZTypeMap typeMap) : base (typeMap, "GetHost", ApiExecutionType.Query, /*parameters*/new List<ZParameterDescriptor>(), /*output type*/typeof(JamMember), /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/false)
		{
		}

		public override object Invoke(IZContext context, object o, params object[] args)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			// The cast guard matches the property accessors, so a null target or one of the wrong
			// type throws NullReferenceException.
			return m.GetHost();
		}
    }
    
    public class JamSessionObjectDescriptor_GetGuests_Method : ZMethodDescriptor
    {
	    /// <summary>
	    /// The output type is JamMember[], whereas the Guests property is declared as
	    /// List&lt;JamMember&gt;.
	    /// </summary>
	    public JamSessionObjectDescriptor_GetGuests_Method(IZTypeMap typeMap) : base (typeMap, "GetGuests", ApiExecutionType.Query, /*parameters*/new List<ZParameterDescriptor>(), /*output type*/typeof(JamMember[]), /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/false)
		{
		}

		public override object Invoke(IZContext context, object o, params object[] args)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			return m.GetGuests();
		}
    }
    
    public class JamSessionObjectDescriptor_GetLinks_Method : ZMethodDescriptor
    {
	    /// <summary>
	    /// Declared with a JamMemberLink[] output, while the Links property is declared as
	    /// List&lt;JamMemberLink&gt;.
	    /// </summary>
	    public JamSessionObjectDescriptor_GetLinks_Method(IZTypeMap typeMap) : base (typeMap, "GetLinks", ApiExecutionType.Query, /*parameters*/new List<ZParameterDescriptor>(), /*output type*/typeof(JamMemberLink[]), /*valid values*/new HashSet<string>() { null }, /*authorize*/null, /*nullable*/false)
		{
		}

		public override object Invoke(IZContext context, object o, params object[] args)
		{
			JamSession m = o as JamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JamSession");
			// Forwards to the session with no extra handling of the returned array.
			return m.GetLinks();
		}
    }
}
