/*
 * Describes the properties of AttemptDigest to the IZ type system, one ZPropertyDescriptor
 * subclass per member. Each descriptor reaches the AttemptDigest through an `as` cast that throws
 * NullReferenceException for any other object, then reads or writes one member directly. The four
 * statistics are settable value types whose setters turn null into zero. Uuid, EventProperties,
 * EventTags, Log and Context are flagged as ignored for input and output and as inherited, and
 * Context is the only one of those marked settable.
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
	/// Exposes VelocityMin as a settable Int32; the other value-typed descriptors below follow the
	/// same pattern, differing only in name and numeric type.
	/// </summary>
	public class AttemptDigestObjectDescriptor_VelocityMin_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Passes the member name, its camelCase form and System.Int32 to the base, with 0 in the
		/// slot after the type, the same 0 that SetValue stores when val is null.
		/// </summary>
		public AttemptDigestObjectDescriptor_VelocityMin_Property(IZTypeMap typeMap) : base(typeMap, "VelocityMin", "velocityMin", typeof(System.Int32), 0, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			// `as` yields null for anything that is not an AttemptDigest, so the ?? throws
			// NullReferenceException naming the runtime type; a null o also ends in
			// NullReferenceException, raised by o.GetType() while the message is built.
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).VelocityMin;
		}
		
		/// <summary>
		/// Null becomes 0; otherwise the unbox needs a boxed Int32 exactly: (object)7 stores 7,
		/// while (object)7L or (object)7.0 throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).VelocityMin = (System.Int32)(val ?? 0);
		}
	}
	
	public class AttemptDigestObjectDescriptor_VelocityMedian_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// The median is Double while min and max are Int32, so callers must box a double here:
		/// (object)4.5 stores 4.5, but (object)4 throws InvalidCastException at the unbox in
		/// SetValue, and null stores 0d.
		/// </summary>
		public AttemptDigestObjectDescriptor_VelocityMedian_Property(IZTypeMap typeMap) : base(typeMap, "VelocityMedian", "velocityMedian", typeof(System.Double), 0d, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).VelocityMedian;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).VelocityMedian = (System.Double)(val ?? 0d);
		}
	}
	
	public class AttemptDigestObjectDescriptor_VelocityMax_Property : ZPropertyDescriptor
	{

		public AttemptDigestObjectDescriptor_VelocityMax_Property(IZTypeMap typeMap) : base(typeMap, "VelocityMax", "velocityMax", typeof(System.Int32), 0, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).VelocityMax;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).VelocityMax = (System.Int32)(val ?? 0);
		}
	}
	
	public class AttemptDigestObjectDescriptor_LongestStreak_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// LongestStreak uses the same Int32 unboxing as VelocityMin: null stores 0, and any boxed
		/// type other than Int32 throws InvalidCastException.
		/// </summary>
		public AttemptDigestObjectDescriptor_LongestStreak_Property(IZTypeMap typeMap) : base(typeMap, "LongestStreak", "longestStreak", typeof(System.Int32), 0, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).LongestStreak;
		}
		
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).LongestStreak = (System.Int32)(val ?? 0);
		}
	}
	
	public class AttemptDigestObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Uuid is ignored for input and output and inherited; IsSettable is left unset and no
		/// SetValue override is given, so this descriptor only reads.
		/// </summary>
		public AttemptDigestObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(System.String), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).Uuid;
		}
	}
	
	public class AttemptDigestObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// EventProperties and EventTags are both typed Dictionary&lt;string, object&gt; and, like
		/// Uuid, are read-only, ignored for input and output, and inherited.
		/// </summary>
		public AttemptDigestObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).EventProperties;
		}
	}
	
	public class AttemptDigestObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{

		public AttemptDigestObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).EventTags;
		}
	}
	
	public class AttemptDigestObjectDescriptor_Log_Property : ZPropertyDescriptor
	{

		public AttemptDigestObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(global::IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).Log;
		}
	}
	
	public class AttemptDigestObjectDescriptor_Context_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Context carries the same ignored and inherited flags as Uuid but is also settable.
		/// </summary>
		public AttemptDigestObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).Context;
		}
		
		/// <summary>
		/// Unlike the numeric setters, the value is not cast here; val and the name "Context" are
		/// handed to ZTypeDescriptor.RequireReference, whose result is stored.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Grading.Feedback.AttemptDigest ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptDigest", o.GetType()))).Context =  ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
		}
	}
}
