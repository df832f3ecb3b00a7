/*
 * Describes AdminSocialQueueCount to the API type map under that name, with
 * AdminSocialQueueCountInput as its input name. The constructor registers one property descriptor
 * per member. Each descriptor reads its member from an object that must be an
 * AdminSocialQueueCount and throws NullReferenceException with the object's type otherwise.
 * Platform and Pending are settable and not ignored. Uuid, EventProperties, EventTags, Log and
 * Context are marked ignored for input and output and inherited, and of these only Context can be
 * set.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using global::Veldetro.Core.Analytics;
using global::Veldetro.Core.Api.Types;
using global::Veldetro.Core.Api.Types.Enums;
using global::Veldetro.Core.Services;
using Microsoft.Extensions.DependencyInjection;
using IZ.Core.Observability.Logging;
namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialQueueCountObjectDescriptor : ZObjectDescriptor
	{
		/// <summary>
		/// LoadProperty is called once for each of the seven descriptor classes below, all built on
		/// the same type map.
		/// </summary>
		public AdminSocialQueueCountObjectDescriptor(IZTypeMap typeMap)
			: base(typeMap, "AdminSocialQueueCount", "AdminSocialQueueCountInput", typeof(AdminSocialQueueCount))
		{
			LoadProperty(new AdminSocialQueueCountObjectDescriptor_Platform_Property(typeMap));
			LoadProperty(new AdminSocialQueueCountObjectDescriptor_Pending_Property(typeMap));
			LoadProperty(new AdminSocialQueueCountObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new AdminSocialQueueCountObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new AdminSocialQueueCountObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new AdminSocialQueueCountObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new AdminSocialQueueCountObjectDescriptor_Context_Property(typeMap));
		}
	}
}
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// String property with a null default that can be both read and written.
	/// </summary>
	public class AdminSocialQueueCountObjectDescriptor_Platform_Property : ZPropertyDescriptor
	{
		public AdminSocialQueueCountObjectDescriptor_Platform_Property(IZTypeMap typeMap)
			: base(typeMap, "Platform", "platform", typeof(String), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			return obj.Platform;
		}
		public override void SetValue(object o, object val)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			// The incoming value passes through RequireReference<String> under the name Platform
			// before it is assigned.
			obj.Platform = ZTypeDescriptor.RequireReference<String>(val, "Platform");
		}
	}
}
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Int32 property with a default of 0.
	/// </summary>
	public class AdminSocialQueueCountObjectDescriptor_Pending_Property : ZPropertyDescriptor
	{
		public AdminSocialQueueCountObjectDescriptor_Pending_Property(IZTypeMap typeMap)
			: base(typeMap, "Pending", "pending", typeof(Int32), 0, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			return obj.Pending;
		}
		public override void SetValue(object o, object val)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			// A null value stores 0. Any non-null value must be a boxed Int32, because unboxing
			// another type throws InvalidCastException; a boxed long, for example, fails.
			obj.Pending = (Int32)(val ?? 0);
		}
	}
}
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Read-only: there is no SetValue override, and the flags below exclude the property from both
	/// input and output.
	/// </summary>
	public class AdminSocialQueueCountObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public AdminSocialQueueCountObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
			: base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			return obj.Uuid;
		}
	}
}
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Exposes the object's EventProperties dictionary for reading only and excludes it from input
	/// and output, like the other inherited members.
	/// </summary>
	public class AdminSocialQueueCountObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		public AdminSocialQueueCountObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
			: base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			return obj.EventProperties;
		}
	}
}
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Follows the same read-only, excluded pattern for EventTags.
	/// </summary>
	public class AdminSocialQueueCountObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public AdminSocialQueueCountObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
			: base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			return obj.EventTags;
		}
	}
}
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Log is typed as IZLogger and can only be read.
	/// </summary>
	public class AdminSocialQueueCountObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public AdminSocialQueueCountObjectDescriptor_Log_Property(IZTypeMap typeMap)
			: base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			return obj.Log;
		}
	}
}
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Context is the only inherited member here that is also settable, though it stays excluded
	/// from input and output.
	/// </summary>
	public class AdminSocialQueueCountObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public AdminSocialQueueCountObjectDescriptor_Context_Property(IZTypeMap typeMap)
			: base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			return obj.Context;
		}
		public override void SetValue(object o, object val)
		{
			AdminSocialQueueCount? obj = o as AdminSocialQueueCount
						?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialQueueCount");
			// The value must pass RequireReference<IZContext> under the name Context.
			obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
		}
	}
}
