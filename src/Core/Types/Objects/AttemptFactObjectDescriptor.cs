/*
 * Describes AttemptFact to the IZ type map. AttemptFactObjectDescriptor registers the type under
 * the names AttemptFact and AttemptFactInput and loads one ZPropertyDescriptor per exposed member,
 * building each with the same typeMap. Every property descriptor reaches the AttemptFact through
 * an `as` cast that throws NullReferenceException for any other object, then reads or writes one
 * member. String members are written through ZTypeDescriptor.RequireReference, while numeric
 * members are unboxed directly, with null turned into zero. Uuid, the two event maps, Log and
 * Context are marked ignored for input and output and inherited, and of those only Context is
 * settable.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.Feedback;

// ReSharper disable InconsistentNaming
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable CheckNamespace
#pragma warning disable CS0618 

namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Registers AttemptFact with the type map and gathers its property descriptors; a member
	/// without a LoadProperty call here has no descriptor on this type.
	/// </summary>
	public class AttemptFactObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
	{

		/// <summary>
		/// Hands the base the output name "AttemptFact", the input name "AttemptFactInput" and the
		/// CLR type, followed by two false flags and a zero byte.
		/// </summary>
		public AttemptFactObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AttemptFact", "AttemptFactInput", typeof(Veldetro.Core.Grading.Feedback.AttemptFact), (false), (false), ((byte)(0)))
		{
			// Each property descriptor is created with the typeMap this constructor received, so
			// all sixteen share one map.
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Kind_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_MeasureIndex_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_MeasureStop_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_StaffIndex_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Hand_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Notes_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Intended_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Theory_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Seconds_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Count_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Cost_Property(typeMap));
			// The last five loads are the descriptors flagged as ignored and inherited, and they
			// are loaded after the eleven settable members.
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFactObjectDescriptor_Context_Property(typeMap));
		}
	}
	
	/// <summary>
	/// Exposes Kind as a settable String; Hand, Notes, Intended and Theory below use the same
	/// shape.
	/// </summary>
	public class AttemptFactObjectDescriptor_Kind_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Typed String with null in the slot after the type, since reference members have no zero
		/// value to offer.
		/// </summary>
		public AttemptFactObjectDescriptor_Kind_Property(IZTypeMap typeMap) : base(typeMap, "Kind", "kind", typeof(System.String), null, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			// A non-AttemptFact o makes `as` return null, and the ?? throws NullReferenceException
			// with a message such as "System.String is not a AttemptFact"; a null o throws
			// NullReferenceException from o.GetType() during message formatting.
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Kind;
		}
		
		/// <summary>
		/// String members are not cast; val and the member name are passed to
		/// ZTypeDescriptor.RequireReference, and whatever it returns is stored in Kind.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Kind =  ZTypeDescriptor.RequireReference<System.String>(val, "Kind");
		}
	}
	
	public class AttemptFactObjectDescriptor_MeasureIndex_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// MeasureIndex is Int64 with 0L in the slot after the type, matching the 0L SetValue uses
		/// for null.
		/// </summary>
		public AttemptFactObjectDescriptor_MeasureIndex_Property(IZTypeMap typeMap) : base(typeMap, "MeasureIndex", "measureIndex", typeof(System.Int64), 0L, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).MeasureIndex;
		}
		
		/// <summary>
		/// The unbox needs a boxed Int64: (object)3L stores 3, null stores 0, but (object)3 as a
		/// boxed Int32 throws InvalidCastException, so callers holding int values must widen them
		/// before boxing.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).MeasureIndex = (System.Int64)(val ?? 0L);
		}
	}
	
	public class AttemptFactObjectDescriptor_MeasureStop_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// MeasureStop uses the same Int64 handling as MeasureIndex: null stores 0L and a boxed
		/// Int32 is rejected with InvalidCastException.
		/// </summary>
		public AttemptFactObjectDescriptor_MeasureStop_Property(IZTypeMap typeMap) : base(typeMap, "MeasureStop", "measureStop", typeof(System.Int64), 0L, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).MeasureStop;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).MeasureStop = (System.Int64)(val ?? 0L);
		}
	}
	
	public class AttemptFactObjectDescriptor_StaffIndex_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// StaffIndex is also Int64, so the same exact-type unboxing rule applies to its setter.
		/// </summary>
		public AttemptFactObjectDescriptor_StaffIndex_Property(IZTypeMap typeMap) : base(typeMap, "StaffIndex", "staffIndex", typeof(System.Int64), 0L, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).StaffIndex;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).StaffIndex = (System.Int64)(val ?? 0L);
		}
	}
	
	public class AttemptFactObjectDescriptor_Hand_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Hand follows the Kind pattern: String-typed, settable, written through RequireReference
		/// with the name "Hand".
		/// </summary>
		public AttemptFactObjectDescriptor_Hand_Property(IZTypeMap typeMap) : base(typeMap, "Hand", "hand", typeof(System.String), null, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Hand;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Hand =  ZTypeDescriptor.RequireReference<System.String>(val, "Hand");
		}
	}
	
	public class AttemptFactObjectDescriptor_Notes_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Notes, Intended and Theory each repeat the Kind pattern, differing only in the member
		/// they read and write and the name passed to RequireReference.
		/// </summary>
		public AttemptFactObjectDescriptor_Notes_Property(IZTypeMap typeMap) : base(typeMap, "Notes", "notes", typeof(System.String), null, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Notes;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Notes =  ZTypeDescriptor.RequireReference<System.String>(val, "Notes");
		}
	}
	
	public class AttemptFactObjectDescriptor_Intended_Property : ZPropertyDescriptor
	{

		public AttemptFactObjectDescriptor_Intended_Property(IZTypeMap typeMap) : base(typeMap, "Intended", "intended", typeof(System.String), null, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Intended;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Intended =  ZTypeDescriptor.RequireReference<System.String>(val, "Intended");
		}
	}
	
	public class AttemptFactObjectDescriptor_Theory_Property : ZPropertyDescriptor
	{

		public AttemptFactObjectDescriptor_Theory_Property(IZTypeMap typeMap) : base(typeMap, "Theory", "theory", typeof(System.String), null, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Theory;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Theory =  ZTypeDescriptor.RequireReference<System.String>(val, "Theory");
		}
	}
	
	public class AttemptFactObjectDescriptor_Seconds_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Seconds is Double with 0d in the slot after the type; SetValue stores 0d for null.
		/// </summary>
		public AttemptFactObjectDescriptor_Seconds_Property(IZTypeMap typeMap) : base(typeMap, "Seconds", "seconds", typeof(System.Double), 0d, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Seconds;
		}
		
		/// <summary>
		/// Unboxing to Double requires a boxed double: (object)1.5 stores 1.5, while (object)2 or
		/// (object)2L throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Seconds = (System.Double)(val ?? 0d);
		}
	}
	
	public class AttemptFactObjectDescriptor_Count_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Count is the only Int32 member of AttemptFact; the index members are Int64, so a boxed
		/// long accepted by MeasureIndex is rejected here.
		/// </summary>
		public AttemptFactObjectDescriptor_Count_Property(IZTypeMap typeMap) : base(typeMap, "Count", "count", typeof(System.Int32), 0, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Count;
		}
		
		/// <summary>
		/// Null stores 0 and (object)4 stores 4, but any boxed type other than Int32 throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Count = (System.Int32)(val ?? 0);
		}
	}
	
	public class AttemptFactObjectDescriptor_Cost_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Cost is Double, handled like Seconds: null stores 0d, and a boxed integer throws at the
		/// unbox.
		/// </summary>
		public AttemptFactObjectDescriptor_Cost_Property(IZTypeMap typeMap) : base(typeMap, "Cost", "cost", typeof(System.Double), 0d, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Cost;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Cost = (System.Double)(val ?? 0d);
		}
	}
	
	/// <summary>
	/// Uuid is ignored for input and output and inherited, with IsSettable left unset and only
	/// GetValue overridden, so the descriptor offers reads alone.
	/// </summary>
	public class AttemptFactObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{

		public AttemptFactObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(System.String), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Uuid;
		}
	}
	
	public class AttemptFactObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// EventProperties is a Dictionary&lt;string, object&gt;, read-only here and flagged like
		/// Uuid.
		/// </summary>
		public AttemptFactObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).EventProperties;
		}
	}
	
	public class AttemptFactObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// EventTags has the same Dictionary&lt;string, object&gt; type and the same flags as
		/// EventProperties.
		/// </summary>
		public AttemptFactObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).EventTags;
		}
	}
	
	public class AttemptFactObjectDescriptor_Log_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Log is typed IZLogger and read-only, with the same ignored and inherited flags.
		/// </summary>
		public AttemptFactObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(global::IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Log;
		}
	}
	
	public class AttemptFactObjectDescriptor_Context_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Context adds IsSettable to the ignored and inherited flags, making it the only writable
		/// member among the five flagged descriptors.
		/// </summary>
		public AttemptFactObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Context;
		}
		
		/// <summary>
		/// The new Context comes from ZTypeDescriptor.RequireReference applied to val with the name
		/// "Context", the same route the String members use.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptFact ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFact", o.GetType()))).Context =  ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
		}
	}
}
