/*
 * Builds the IZ type-system description of Veldetro.Core.Analytics.AdminQueueCounts. The object
 * descriptor names the output type and its AdminQueueCountsInput counterpart, then registers
 * eleven property descriptors through LoadProperty. Six integer counters are readable and
 * settable, and each passes 0 to its base constructor and coerces a null write back to 0. The
 * remaining five (Uuid, the two event dictionaries, Log and Context) are marked as inherited and
 * as ignored on input and output, and only Context gets a setter. Every accessor follows the same
 * steps: downcast the untyped target with as, throw if it is not an AdminQueueCounts, then read or
 * write the member directly.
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
	public class AdminQueueCountsObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
	{
		/// <summary>
		/// The base receives the type name, the input type name and the CLR type. The two false
		/// flags and the trailing 0 are the same values the other object descriptor in this
		/// namespace passes.
		/// </summary>
		public AdminQueueCountsObjectDescriptor(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "AdminQueueCounts", "AdminQueueCountsInput", typeof(Veldetro.Core.Analytics.AdminQueueCounts), false, false, 0)
		{
			// Every descriptor shares the typeMap given to this constructor. The six counters are
			// registered first and the five inherited members after them, in the order written.
			LoadProperty(new AdminQueueCountsObjectDescriptor_Review_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_PageDrafts_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_ScoreDrafts_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_Outreach_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_Social_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_Press_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new AdminQueueCountsObjectDescriptor_Context_Property(typeMap));
			
		}
		
	}
	
	public class AdminQueueCountsObjectDescriptor_Review_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		/// <summary>
		/// The 0 in the base call matches the 0 the setter substitutes for null. Descriptors of
		/// reference-typed members pass null in the same position.
		/// </summary>
		public AdminQueueCountsObjectDescriptor_Review_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Review", "review", typeof(int), 0, new HashSet<string>{}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			// Returns the counter boxed as object. A target of another type raises a
			// NullReferenceException carrying that type's name, and a null target throws from
			// o.GetType() itself.
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Review;
		}

		/// <summary>
		/// Worked cases: a null val stores 0, and a boxed int 12 stores 12. A boxed long 12L or the
		/// string "12" throws InvalidCastException, because unboxing to int needs an exact int.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Review = (int)(val ?? 0);
		}
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_PageDrafts_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_PageDrafts_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "PageDrafts", "pageDrafts", typeof(int), 0, new HashSet<string>{}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).PageDrafts;
		}

		/// <summary>
		/// Uses the same null-to-0 coercion and exact-int unboxing as Review, so callers must pass
		/// a boxed int or null.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).PageDrafts = (int)(val ?? 0);
		}
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_ScoreDrafts_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_ScoreDrafts_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "ScoreDrafts", "scoreDrafts", typeof(int), 0, new HashSet<string>{}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).ScoreDrafts;
		}

		/// <summary>
		/// Like the other counters, a null write resets ScoreDrafts to 0 instead of leaving the old
		/// value.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).ScoreDrafts = (int)(val ?? 0);
		}
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_Outreach_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_Outreach_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Outreach", "outreach", typeof(int), 0, new HashSet<string>{}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Outreach;
		}

		/// <summary>
		/// A boxed short or long is rejected here, not widened or narrowed, because the cast
		/// unboxes rather than converts.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Outreach = (int)(val ?? 0);
		}
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_Social_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_Social_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Social", "social", typeof(int), 0, new HashSet<string>{}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Social;
		}

		/// <summary>
		/// Setting Social to null stores 0, which cannot be told apart from an explicit 0 when read
		/// back through GetValue.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Social = (int)(val ?? 0);
		}
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_Press_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_Press_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Press", "press", typeof(int), 0, new HashSet<string>{}, null, false)
		{
			
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Press;
		}

		/// <summary>
		/// Press follows the same rules: null becomes 0, and any boxed type other than int throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Press = (int)(val ?? 0);
		}
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_Uuid_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>{}, null, false)
		{
			// These three flags, together with the missing SetValue override, set the inherited
			// members apart from the counters, which only set IsSettable.
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Uuid;
		}

		
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_EventProperties_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		/// <summary>
		/// Returns whatever the object's EventProperties member yields, typed as object, with no
		/// conversion.
		/// </summary>
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).EventProperties;
		}

		
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_EventTags_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).EventTags;
		}

		
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_Log_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>{}, null, false)
		{
			// Log is typed as IZLogger and handled like the other inherited members: excluded from
			// input and output, read-only in this class.
			IsInputIgnored=true;
			IsOutputIgnored=true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Log;
		}

		
	}
	
	
	
	public class AdminQueueCountsObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminQueueCountsObjectDescriptor_Context_Property(FenreVex::IZTypeMap typeMap)
			: base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>{}, null, false)
		{
			IsInputIgnored=true;
			IsOutputIgnored=true;
			// Among the inherited members, only Context also turns on IsSettable, matching its
			// SetValue override below.
			IsSettable = true;
			IsInherited=true;
		}
		
		public override object GetValue(object o)
		{
			return ((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Context;
		}

		/// <summary>
		/// No default is substituted here, unlike the int setters. The value and the name "Context"
		/// go to ZTypeDescriptor.RequireReference, and its result is stored.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			((o as Veldetro.Core.Analytics.AdminQueueCounts) ?? throw new NullReferenceException(o.GetType().ToString() + " is not a AdminQueueCounts")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
		}
	}
	
	
	
}
