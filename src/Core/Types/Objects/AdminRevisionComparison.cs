/*
 * Describes Veldetro.Core.Analytics.AdminRevisionComparison to the IZ type system. The object
 * descriptor registers twelve property descriptors: seven of the comparison's own settable
 * members, then the five inherited members also described for the other analytics types here. The
 * members differ in how a write is converted. The bool turns null into false, ContentDiff and
 * CompletenessNote take val as string, and PageId, A, B and Days go through
 * ZTypeDescriptor.RequireReference with their property names. A, B and Days are the only
 * descriptors that pass a set containing null to the base. ContentDiff and CompletenessNote are
 * the only ones passing true as the last base argument.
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
	public class AdminRevisionComparisonObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
	{
		/// <summary>
		/// Same constructor shape as the other object descriptors: the type name, the input type
		/// name with an Input suffix, the CLR type, then false, false and 0.
		/// </summary>
		public AdminRevisionComparisonObjectDescriptor(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "AdminRevisionComparison", "AdminRevisionComparisonInput", typeof(Veldetro.Core.Analytics.AdminRevisionComparison), false, false, 0)
		{
			// The comparison's own members are loaded first and the five inherited ones last, all
			// built from the same typeMap.
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_PageId_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_A_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_B_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_ContentDiff_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_SamplesComplete_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_CompletenessNote_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_Days_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new AdminRevisionComparisonObjectDescriptor_Context_Property(typeMap));
			
		}
		
	}
	
	public class AdminRevisionComparisonObjectDescriptor_PageId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		/// <summary>
		/// Unlike the other two string members, this one passes false as the last base argument,
		/// and its setter uses RequireReference rather than a plain as-cast.
		/// </summary>
		public AdminRevisionComparisonObjectDescriptor_PageId_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "PageId", "pageId", typeof(string), null, new HashSet<string>{}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).PageId;
		}

		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).PageId = ZTypeDescriptor.RequireReference<string>(val, "PageId");
		}
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_A_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		/// <summary>
		/// A, B and Days give the base a HashSet holding a single null entry, while every other
		/// descriptor in this document passes an empty set.
		/// </summary>
		public AdminRevisionComparisonObjectDescriptor_A_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "A", "a", typeof(Veldetro.Core.Analytics.AdminRevisionSlice), null, new HashSet<string>{null}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).A;
		}

		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).A = ZTypeDescriptor.RequireReference<Veldetro.Core.Analytics.AdminRevisionSlice>(val, "A");
		}
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_B_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminRevisionComparisonObjectDescriptor_B_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "B", "b", typeof(Veldetro.Core.Analytics.AdminRevisionSlice), null, new HashSet<string>{null}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).B;
		}

		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).B = ZTypeDescriptor.RequireReference<Veldetro.Core.Analytics.AdminRevisionSlice>(val, "B");
		}
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_ContentDiff_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		/// <summary>
		/// The true in the last base position is shared only with CompletenessNote, and both are
		/// the string members whose setters accept null.
		/// </summary>
		public AdminRevisionComparisonObjectDescriptor_ContentDiff_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "ContentDiff", "contentDiff", typeof(string), null, new HashSet<string>{}, null, true)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).ContentDiff;
		}

		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).ContentDiff = val as string;
		}
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_SamplesComplete_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		/// <summary>
		/// The false in the base call sits where int descriptors pass 0 and reference-typed ones
		/// pass null, and it matches the setter's substitute for null.
		/// </summary>
		public AdminRevisionComparisonObjectDescriptor_SamplesComplete_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "SamplesComplete", "samplesComplete", typeof(bool), false, new HashSet<string>{}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).SamplesComplete;
		}

		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).SamplesComplete = (bool)(val ?? false);
		}
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_CompletenessNote_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminRevisionComparisonObjectDescriptor_CompletenessNote_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "CompletenessNote", "completenessNote", typeof(string), null, new HashSet<string>{}, null, true)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).CompletenessNote;
		}

		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).CompletenessNote = val as string;
		}
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_Days_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		/// <summary>
		/// Declared as the concrete List&lt;AdminRevisionDay&gt;, and the setter asks
		/// RequireReference for that exact type.
		/// </summary>
		public AdminRevisionComparisonObjectDescriptor_Days_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Days", "days", typeof(System.Collections.Generic.List<Veldetro.Core.Analytics.AdminRevisionDay>), null, new HashSet<string>{null}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).Days;
		}

		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).Days = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Analytics.AdminRevisionDay>>(val, "Days");
		}
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminRevisionComparisonObjectDescriptor_Uuid_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>{}, null, false)
		{
			// Uuid is excluded from input and output, marked as inherited, and given no SetValue
			// override, so this class only reads it.
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).Uuid;
		}

		
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminRevisionComparisonObjectDescriptor_EventProperties_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			// Returns the member as the object's EventProperties getter yields it, typed as
			// object.
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).EventProperties;
		}

		
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminRevisionComparisonObjectDescriptor_EventTags_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			// EventTags mirrors EventProperties: same dictionary type, the same three flags, and a
			// getter only.
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).EventTags;
		}

		
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminRevisionComparisonObjectDescriptor_Log_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>{}, null, false)
		{
			// Log, typed as IZLogger, is handled like the other inherited members: hidden from
			// input and output and read-only here.
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).Log;
		}

		
	}
	
	
	
	public class AdminRevisionComparisonObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminRevisionComparisonObjectDescriptor_Context_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			// Context is the one inherited member marked settable, matching the SetValue override
			// below.
			IsSettable = true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).Context;
		}

		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminRevisionComparison) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminRevisionComparison")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
		}
	}
	
	
	
}
