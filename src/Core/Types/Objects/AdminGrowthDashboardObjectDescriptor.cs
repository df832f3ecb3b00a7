/*
 * Describes AdminGrowthDashboard by registering one property descriptor for each dashboard member,
 * and each descriptor reads or writes its member by downcasting the boxed object. Headlines and
 * Markdown are settable through RequireReference, while Uuid is ignored on input and output and
 * can only be read.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// The base receives the type name, a second name with an Input suffix, and the CLR type that
	/// the property descriptors downcast to.
	/// </summary>
	public class AdminGrowthDashboardObjectDescriptor : ZObjectDescriptor
	{
		public AdminGrowthDashboardObjectDescriptor(IZTypeMap typeMap)
			:base(typeMap, "AdminGrowthDashboard", "AdminGrowthDashboardInput", typeof(AdminGrowthDashboard), false, false, 0)
		{
			// All seven descriptors are built with the type map given to this constructor, and
			// LoadProperty is called once per member in this order.
			LoadProperty(new AdminGrowthDashboardObjectDescriptor_Headlines_Property(typeMap));
			LoadProperty(new AdminGrowthDashboardObjectDescriptor_Markdown_Property(typeMap));
			LoadProperty(new AdminGrowthDashboardObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new AdminGrowthDashboardObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new AdminGrowthDashboardObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new AdminGrowthDashboardObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new AdminGrowthDashboardObjectDescriptor_Context_Property(typeMap));
		}
	}

	public class AdminGrowthDashboardObjectDescriptor_Headlines_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Headlines is the only descriptor in this file whose string set holds an entry, a single
		/// null; the other descriptors pass an empty set.
		/// </summary>
		public AdminGrowthDashboardObjectDescriptor_Headlines_Property(IZTypeMap typeMap)
			:base(typeMap, "Headlines", "headlines", typeof(List<AdminGrowthHeadline>), null, new HashSet<string>{ null }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthDashboard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthDashboard", o.GetType()))).Headlines;
		}

		/// <summary>
		/// The list reference is stored as given, and RequireReference receives the name
		/// "Headlines" along with it.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthDashboard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthDashboard", o.GetType()))).Headlines = RequireReference<List<AdminGrowthHeadline>>(val, "Headlines");
		}
	}

	public class AdminGrowthDashboardObjectDescriptor_Markdown_Property : ZPropertyDescriptor
	{
		public AdminGrowthDashboardObjectDescriptor_Markdown_Property(IZTypeMap typeMap)
			:base(typeMap, "Markdown", "markdown", typeof(String), null, new HashSet<string>{  }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthDashboard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthDashboard", o.GetType()))).Markdown;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthDashboard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthDashboard", o.GetType()))).Markdown = RequireReference<String>(val, "Markdown");
		}
	}

	public class AdminGrowthDashboardObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Like the card's Uuid descriptor, it sets both ignore flags and overrides only GetValue.
		/// </summary>
		public AdminGrowthDashboardObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
			:base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<string>{  }, null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthDashboard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthDashboard", o.GetType()))).Uuid;
		}
	}
}
