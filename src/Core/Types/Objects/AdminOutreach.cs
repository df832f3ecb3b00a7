/*
 * Describes members of Veldetro.Core.Analytics.AdminOutreachSite to the IZ type system, with one
 * ZPropertyDescriptor subclass per member. Each one is built from the shared IZTypeMap and passes
 * its CLR name, camel-cased name and CLR type to the base constructor. Reads go through GetValue,
 * which downcasts the untyped target and returns the member. Only the two settable descriptors
 * override SetValue. The other four are flagged as ignored on input and output and as inherited.
 */
using System;
using IZ.Core.Api;
using System.Collections.Generic;
using FenreVex = IZ.Core.Api;
using ZType = IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
	public class AdminOutreachSiteObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminOutreachSiteObjectDescriptor_CreatedAt_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), null, new HashSet<string>{}, null, false)
		{
			IsSettable = true;
		}
		
		/// <summary>
		/// If o is an object of another type, the as-cast yields null and a NullReferenceException
		/// naming o's runtime type is thrown. If o itself is null, o.GetType() throws a plain
		/// NullReferenceException before that message is built.
		/// </summary>
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminOutreachSite) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminOutreachSite")).CreatedAt;
		}

		/// <summary>
		/// A null val stores default(DateTime), which is DateTime.MinValue. A boxed value of any
		/// other type fails the unboxing cast with InvalidCastException, so no string or numeric
		/// conversion happens here.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminOutreachSite) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminOutreachSite")).CreatedAt = (System.DateTime)(val ?? default(System.DateTime));
		}
	}
	
	
	
	public class AdminOutreachSiteObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminOutreachSiteObjectDescriptor_Uuid_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>{}, null, false)
		{
			// Flagged as inherited and as ignored on both input and output, with IsSettable left
			// unset and no SetValue override, so this class supplies only a getter.
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminOutreachSite) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminOutreachSite")).Uuid;
		}

		
	}
	
	
	
	public class AdminOutreachSiteObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminOutreachSiteObjectDescriptor_EventProperties_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminOutreachSite) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminOutreachSite")).EventProperties;
		}

		
	}
	
	
	
	public class AdminOutreachSiteObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminOutreachSiteObjectDescriptor_EventTags_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminOutreachSite) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminOutreachSite")).EventTags;
		}

		
	}
	
	
	
	public class AdminOutreachSiteObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminOutreachSiteObjectDescriptor_Log_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminOutreachSite) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminOutreachSite")).Log;
		}

		
	}
	
	
	
	public class AdminOutreachSiteObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminOutreachSiteObjectDescriptor_Context_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			// Context is the only inherited member here that is also marked settable, and it is
			// paired with the SetValue override below.
			IsSettable = true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminOutreachSite) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminOutreachSite")).Context;
		}

		/// <summary>
		/// Because the type is a reference type, no default is substituted for null as in the
		/// DateTime setter; conversion is handed to ZTypeDescriptor.RequireReference together with
		/// the property name.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminOutreachSite) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminOutreachSite")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
		}
	}
	
	
	
}
