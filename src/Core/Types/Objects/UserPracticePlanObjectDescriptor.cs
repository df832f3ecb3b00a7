/*
 * Exposes members of UserPracticePlan to the IZ API type map through one descriptor class per
 * member. Each property descriptor reads its member from a plan instance passed in as object, and
 * the GetUser method descriptor calls the plan's GetUser as a query. Every property here is marked
 * as ignored on both input and output and as inherited. Context is the only one that can also be
 * written.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;


using Veldetro.Core;
using Veldetro.Core.Users;
using Veldetro.Core.Songs;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Users.Instruments;
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// KeyId passes true as the last base-constructor argument, where every other descriptor in
	/// this file passes false. It has no SetValue override and is not marked settable, so it can
	/// only be read.
	/// </summary>
	public class UserPracticePlanObjectDescriptor_KeyId_Property : ZPropertyDescriptor
	{
		public UserPracticePlanObjectDescriptor_KeyId_Property(IZTypeMap typeMap) :
			base(typeMap, "KeyId", "keyId", typeof(string), default(object), new HashSet<string>(), default, true)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			}

		/// <summary>
		/// Casts with `as`, so an object of another type throws NullReferenceException with its
		/// runtime type in the message. A null o also ends in NullReferenceException, raised by
		/// o.GetType() while the message is built. Every accessor in this file opens with this same
		/// guard.
		/// </summary>
		public override object GetValue(object o)
		{
			var t = (o as UserPracticePlan) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticePlan");
			return t.KeyId;
		}
	}

	public class UserPracticePlanObjectDescriptor_ItemId_Property : ZPropertyDescriptor
	{
		public UserPracticePlanObjectDescriptor_ItemId_Property(IZTypeMap typeMap) :
			base(typeMap, "ItemId", "itemId", typeof(string), default(object), new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticePlan) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticePlan");
			return t.ItemId;
		}
	}

	public class UserPracticePlanObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public UserPracticePlanObjectDescriptor_Uuid_Property(IZTypeMap typeMap) :
			base(typeMap, "Uuid", "uuid", typeof(string), default(object), new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticePlan) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticePlan");
			return t.Uuid;
		}
	}

	public class UserPracticePlanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		public UserPracticePlanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) :
			base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string,object>), default(object), new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticePlan) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticePlan");
			return t.EventProperties;
		}
	}

	public class UserPracticePlanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public UserPracticePlanObjectDescriptor_EventTags_Property(IZTypeMap typeMap) :
			base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string,object>), default(object), new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticePlan) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticePlan");
			return t.EventTags;
		}
	}

	public class UserPracticePlanObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public UserPracticePlanObjectDescriptor_Log_Property(IZTypeMap typeMap) :
			base(typeMap, "Log", "log", typeof(IZLogger), default(object), new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticePlan) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticePlan");
			return t.Log;
		}
	}

	public class UserPracticePlanObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public UserPracticePlanObjectDescriptor_Context_Property(IZTypeMap typeMap) :
			base(typeMap, "Context", "context", typeof(IZContext), default(object), new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			// Context is the only property in this file marked settable, and it is the only one
			// that overrides SetValue.
			IsSettable = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticePlan) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticePlan");
			return t.Context;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticePlan) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticePlan");
			// The incoming value goes through RequireReference, with the property name as its
			// label, before it is stored on the plan.
			t.Context = val.RequireReference<IZContext>("Context");
		}
	}

	public class UserPracticePlanObjectDescriptor_GetUser_Method : ZMethodDescriptor
	{
		/// <summary>
		/// GetUser is registered as a Query with an empty parameter list and a TuneUser result
		/// type. Its string set holds "Full", the same entry the session's UserId and User
		/// properties carry.
		/// </summary>
		public UserPracticePlanObjectDescriptor_GetUser_Method(IZTypeMap typeMap) :
			base(typeMap, "GetUser", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(TuneUser), new HashSet<string>() { "Full" }, null, false)
			{}

		/// <summary>
		/// Only o is used: after the type guard, context and args are ignored, and the result is
		/// whatever the plan's GetUser returns.
		/// </summary>
		public override object Invoke(IZContext context, object o, params object[] args)
		{
			var t = (o as UserPracticePlan) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticePlan");
			return t.GetUser();
		}
	}

}
