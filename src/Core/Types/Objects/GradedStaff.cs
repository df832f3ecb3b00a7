/*
 * Describes each member of GradedStaff to the IZ type map through one ZPropertyDescriptor subclass
 * per property, so generic code can read or write a GradedStaff through an untyped object. Each
 * constructor passes the member name, its camel-case field name, the CLR type, a default value, an
 * empty string set, no IApiAuthorize and a nullability flag to the base, then sets flags such as
 * IsSettable, IsObservable, IsInputIgnored and IsOutputIgnored. Every descriptor here is marked
 * IsInherited. GetValue casts the object with "as" and throws when it is not a GradedStaff, and
 * descriptors that override SetValue write the member back through the same cast.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;

namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Descriptor for the uint NoteCount member, which is the kind of member this file makes
	/// settable, observable and visible on both input and output, unlike the ignored members
	/// further down.
	/// </summary>
	public class GradedStaffObjectDescriptor_NoteCount_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The base receives (uint)0 as the default, matching the fallback that SetValue uses for
		/// null, and isNullable: false because a uint member can't hold null.
		/// </summary>
		public GradedStaffObjectDescriptor_NoteCount_Property(IZTypeMap typeMap) : base(typeMap, "NoteCount", "noteCount", typeof(uint), ((uint)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsSettable = true;
			IsInherited = true;
			IsObservable = true;
		}

		/// <summary>
		/// A non-GradedStaff argument is reported as a NullReferenceException whose message names
		/// the actual runtime type. A null argument also throws NullReferenceException, because
		/// o.GetType() in the message is called on null. The value is returned boxed as a uint.
		/// </summary>
		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).NoteCount);
		}

		/// <summary>
		/// A null val is stored as 0, while any other val must be a boxed uint. For example,
		/// (object)7u stores 7, but (object)7, a boxed int, fails the unboxing cast with
		/// InvalidCastException before the member is touched.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).NoteCount) = (uint)(val ?? ((uint)0));
		}
	}

	public class GradedStaffObjectDescriptor_NotesExtra_Property : ZPropertyDescriptor
	{
		public GradedStaffObjectDescriptor_NotesExtra_Property(IZTypeMap typeMap) : base(typeMap, "NotesExtra", "notesExtra", typeof(uint), ((uint)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsSettable = true;
			IsInherited = true;
			IsObservable = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).NotesExtra);
		}

		public override void SetValue(object o, object val)
		{
			(((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).NotesExtra) = (uint)(val ?? ((uint)0));
		}
	}

	public class GradedStaffObjectDescriptor_NotesMissed_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// NotesMissed is read-only here: it has neither IsSettable nor a SetValue override, and it
		/// is ignored on input and output. It can still be read through GetValue.
		/// </summary>
		public GradedStaffObjectDescriptor_NotesMissed_Property(IZTypeMap typeMap) : base(typeMap, "NotesMissed", "notesMissed", typeof(uint), ((uint)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).NotesMissed);
		}
	}

	/// <summary>
	/// Options holds a GradingOptions reference. It is settable but ignored on input and output, so
	/// only code that calls SetValue directly can change it through this descriptor.
	/// </summary>
	public class GradedStaffObjectDescriptor_Options_Property : ZPropertyDescriptor
	{
		public GradedStaffObjectDescriptor_Options_Property(IZTypeMap typeMap) : base(typeMap, "Options", "options", typeof(GradingOptions), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).Options);
		}

		/// <summary>
		/// The incoming value and the name "Options" go through
		/// ZTypeDescriptor.RequireReference&lt;GradingOptions&gt;, and its result is what gets
		/// assigned. Only the type cast on o is checked in this method itself.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).Options) = (ZTypeDescriptor.RequireReference<GradingOptions>(val, "Options"));
		}
	}

	public class GradedStaffObjectDescriptor_Id_Property : ZPropertyDescriptor
	{
		public GradedStaffObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).Id);
		}

		/// <summary>
		/// Id, unlike NoteCount, gets no null-to-default fallback here. The value goes through
		/// RequireReference&lt;string&gt; with the name "Id", and the result of that call is
		/// assigned.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).Id) = (ZTypeDescriptor.RequireReference<string>(val, "Id"));
		}
	}

	public class GradedStaffObjectDescriptor_KeyId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// KeyId is the only descriptor in this file declared with isNullable: true. Like ItemId
		/// and Uuid below, it is read-only and ignored on input and output.
		/// </summary>
		public GradedStaffObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: true)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).KeyId);
		}
	}

	public class GradedStaffObjectDescriptor_ItemId_Property : ZPropertyDescriptor
	{
		public GradedStaffObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).ItemId);
		}
	}

	public class GradedStaffObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public GradedStaffObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).Uuid);
		}
	}

	public class GradedStaffObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// EventProperties and EventTags, the next class, both expose a Dictionary&lt;string,
		/// object&gt; for reading only. The dictionary object itself is returned, so a caller that
		/// mutates it changes what the GradedStaff holds.
		/// </summary>
		public GradedStaffObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).EventProperties);
		}
	}

	public class GradedStaffObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public GradedStaffObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).EventTags);
		}
	}

	public class GradedStaffObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public GradedStaffObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).Log);
		}
	}

	public class GradedStaffObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public GradedStaffObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).Context);
		}

		/// <summary>
		/// Context is settable but ignored on input and output. Assignment goes through
		/// RequireReference&lt;IZContext&gt;, with "Context" as the name.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(((o as GradedStaff) ?? throw new NullReferenceException(string.Format("{0} is not a GradedStaff", o.GetType()))).Context) = (ZTypeDescriptor.RequireReference<IZContext>(val, "Context"));
		}
	}
}
