/*
 * Describes AttemptFeedbackPage, a page of AttemptFeedbackSample entries plus a NextCursor string,
 * to the IZ type map. The object descriptor registers the type under AttemptFeedbackPage and
 * AttemptFeedbackPageInput and loads one ZPropertyDescriptor per member. Samples is a required
 * settable list written through ZTypeDescriptor.RequireReference, while NextCursor is declared
 * nullable and written with a plain `as string`. The remaining descriptors are read-only and
 * flagged as ignored for input and output and inherited.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Analytics;

// ReSharper disable InconsistentNaming
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable CheckNamespace
#pragma warning disable CS0618 

namespace Veldetro.Core.Types.Objects
{
	public class AttemptFeedbackPageObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
	{

		/// <summary>
		/// Passes the output name, the input name "AttemptFeedbackPageInput" and the CLR type to
		/// the base, followed by two false flags and a zero byte, then loads the property
		/// descriptors using the same typeMap.
		/// </summary>
		public AttemptFeedbackPageObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AttemptFeedbackPage", "AttemptFeedbackPageInput", typeof(Veldetro.Core.Analytics.AttemptFeedbackPage), (false), (false), ((byte)(0)))
		{
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFeedbackPageObjectDescriptor_Samples_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFeedbackPageObjectDescriptor_NextCursor_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFeedbackPageObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFeedbackPageObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFeedbackPageObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFeedbackPageObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new Veldetro.Core.Types.Objects.AttemptFeedbackPageObjectDescriptor_Context_Property(typeMap));
		}
	}
	
	public class AttemptFeedbackPageObjectDescriptor_Samples_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Samples is a List&lt;AttemptFeedbackSample&gt;, non-nullable and settable, with null in
		/// the slot after the type.
		/// </summary>
		public AttemptFeedbackPageObjectDescriptor_Samples_Property(IZTypeMap typeMap) : base(typeMap, "Samples", "samples", typeof(System.Collections.Generic.List<Veldetro.Core.Analytics.AttemptFeedbackSample>), null, new HashSet<string>() { null }, null, isNullable: (false))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).Samples;
		}
		
		/// <summary>
		/// The list is stored as returned by ZTypeDescriptor.RequireReference, which receives the
		/// name "Samples".
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).Samples =  ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Analytics.AttemptFeedbackSample>>(val, "Samples");
		}
	}
	
	public class AttemptFeedbackPageObjectDescriptor_NextCursor_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// NextCursor passes true in the nullable position, where every other descriptor in this
		/// type passes false, and it also passes an empty set where Samples passes a set holding
		/// only null.
		/// </summary>
		public AttemptFeedbackPageObjectDescriptor_NextCursor_Property(IZTypeMap typeMap) : base(typeMap, "NextCursor", "nextCursor", typeof(System.String), null, new HashSet<string>() { }, null, (true))
		{
			IsSettable = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).NextCursor;
		}
		
		/// <summary>
		/// `as string` never throws: a string is stored as is, while null or any non-string value
		/// such as a boxed int stores null.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as global::Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).NextCursor = val as string;
		}
	}
	
	public class AttemptFeedbackPageObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// Uuid is ignored for input and output and inherited; with no SetValue override and
		/// IsSettable unset, it is read-only.
		/// </summary>
		public AttemptFeedbackPageObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(System.String), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).Uuid;
		}
	}
	
	public class AttemptFeedbackPageObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{

		/// <summary>
		/// EventProperties has the same read-only, ignored and inherited setup as Uuid, typed
		/// Dictionary&lt;string, object&gt;.
		/// </summary>
		public AttemptFeedbackPageObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>() { }, null, isNullable: (false))
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o)
		{
			return (o as global::Veldetro.Core.Analytics.AttemptFeedbackPage ?? throw new System.NullReferenceException(string.Format("{0} is not a AttemptFeedbackPage", o.GetType()))).EventProperties;
		}
	}
}
