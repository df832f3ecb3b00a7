/*
 * Describes the members of a Mark to the IZ type system. Each nested descriptor class passes its
 * base a member name, the camel-cased form of that name, a CLR type, a default, a tag set and a
 * trailing flag, then sets flags in its constructor and reads or writes the member by casting the
 * target to Mark. The id/object pairs along the staff, score part and score chain share one shape:
 * the scalar id carries the "Full" tag, and the object it names carries both ignore flags.
 * Read-only members override only GetValue, and the GetNotes descriptor forwards an invocation to
 * Mark.GetNotes.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Exposes Mark.MeasureStaffId as a long with default 0L and the "Full" tag; it is settable,
	/// and every property descriptor in this file sets IsInherited.
	/// </summary>
	public class MarkObjectDescriptor_MeasureStaffId_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_MeasureStaffId_Property(IZTypeMap typeMap) : base(
			typeMap,
			"MeasureStaffId",
			"measureStaffId",
			typeof(long),
			0L,
			new HashSet<string> { "Full" }, null, false)
		{
			IsSettable = true;
			IsInherited = true;
		}

		/// <summary>
		/// The as-cast yields null for any target that is not a Mark, and the ?? then throws
		/// NullReferenceException naming the actual type; a null target also ends in
		/// NullReferenceException, raised by o.GetType() while the message is built.
		/// </summary>
		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffId;

		/// <summary>
		/// Unboxing needs a boxed long exactly: 7L sets 7, and null falls back to 0L and sets 0,
		/// while a boxed int 7 throws InvalidCastException instead of widening.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffId = (long)(val ?? 0L);
		}
	}

	/// <summary>
	/// The Staff object that goes with MeasureStaffId has no tags and sets both ignore flags, yet
	/// it is still settable.
	/// </summary>
	public class MarkObjectDescriptor_MeasureStaff_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_MeasureStaff_Property(IZTypeMap typeMap) : base(
			typeMap,
			"MeasureStaff",
			"measureStaff",
			typeof(Staff),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaff;

		/// <summary>
		/// The stored value comes from RequireReference&lt;Staff&gt;, which receives the raw value
		/// and the property name; every reference-typed setter in this file uses the same call
		/// shape with its own type and name.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaff = RequireReference<Staff>(val, "MeasureStaff");
		}
	}

	/// <summary>
	/// The score part id is typed string, not long like MeasureStaffId, with a null default and the
	/// "Full" tag.
	/// </summary>
	public class MarkObjectDescriptor_MeasureStaffScorePartId_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_MeasureStaffScorePartId_Property(IZTypeMap typeMap) : base(
			typeMap,
			"MeasureStaffScorePartId",
			"measureStaffScorePartId",
			typeof(string),
			null,
			new HashSet<string> { "Full" }, null, false)
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffScorePartId;

		public override void SetValue(object o, object val) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffScorePartId = RequireReference<string>(val, "MeasureStaffScorePartId");
	}

	/// <summary>
	/// The ScorePart object for MeasureStaffScorePartId is flagged the same way as MeasureStaff: no
	/// tags, both ignore flags, settable.
	/// </summary>
	public class MarkObjectDescriptor_MeasureStaffScorePart_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_MeasureStaffScorePart_Property(IZTypeMap typeMap) : base(
			typeMap,
			"MeasureStaffScorePart",
			"measureStaffScorePart",
			typeof(ScorePart),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffScorePart;

		public override void SetValue(object o, object val)
		{
			(o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffScorePart = RequireReference<ScorePart>(val, "MeasureStaffScorePart");
		}
	}

	/// <summary>
	/// Third link of the chain: the score id is a string, tagged "Full" like the other scalar ids.
	/// </summary>
	public class MarkObjectDescriptor_MeasureStaffScorePartScoreId_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_MeasureStaffScorePartScoreId_Property(IZTypeMap typeMap) : base(
			typeMap,
			"MeasureStaffScorePartScoreId",
			"measureStaffScorePartScoreId",
			typeof(string),
			null,
			new HashSet<string> { "Full" }, null, false)
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffScorePartScoreId;

		public override void SetValue(object o, object val) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffScorePartScoreId = RequireReference<string>(val, "MeasureStaffScorePartScoreId");
	}

	/// <summary>
	/// The Score object that goes with MeasureStaffScorePartScoreId sets both ignore flags and is
	/// settable.
	/// </summary>
	public class MarkObjectDescriptor_MeasureStaffScorePartScore_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_MeasureStaffScorePartScore_Property(IZTypeMap typeMap) : base(
			typeMap,
			"MeasureStaffScorePartScore",
			"measureStaffScorePartScore",
			typeof(Score),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffScorePartScore;

		public override void SetValue(object o, object val) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).MeasureStaffScorePartScore = RequireReference<Score>(val, "MeasureStaffScorePartScore");
	}

	/// <summary>
	/// BeatNumber has no SetValue override, and this constructor does not set IsSettable, so only
	/// GetValue reaches the Mark.
	/// </summary>
	public class MarkObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(
			typeMap,
			"BeatNumber",
			"beatNumber",
			typeof(long),
			0L,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).BeatNumber;
	}

	/// <summary>
	/// ParentUuid is the only settable scalar outside the staff chain; it is a string with the
	/// "Full" tag.
	/// </summary>
	public class MarkObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(
			typeMap,
			"ParentUuid",
			"parentUuid",
			typeof(string),
			null,
			new HashSet<string> { "Full" }, null, false)
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).ParentUuid;

		public override void SetValue(object o, object val) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).ParentUuid = RequireReference<string>(val, "ParentUuid");
	}

	/// <summary>
	/// KeyId differs from its neighbours only in the last base argument, which is true here and
	/// false in every other descriptor in this file.
	/// </summary>
	public class MarkObjectDescriptor_KeyId_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(
			typeMap,
			"KeyId",
			"keyId",
			typeof(string),
			null,
			new HashSet<string>(), null, true)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).KeyId;
	}

	/// <summary>
	/// ItemId, Uuid, EventProperties, EventTags and Log follow the BeatNumber shape: both ignore
	/// flags, inherited, getter only.
	/// </summary>
	public class MarkObjectDescriptor_ItemId_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(
			typeMap,
			"ItemId",
			"itemId",
			typeof(long),
			0L,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).ItemId;
	}

	public class MarkObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(
			typeMap,
			"Uuid",
			"uuid",
			typeof(string),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).Uuid;
	}

	/// <summary>
	/// EventProperties and EventTags share the type Dictionary&lt;string, object&gt; and a null
	/// default, and GetValue returns whatever instance the Mark holds.
	/// </summary>
	public class MarkObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(
			typeMap,
			"EventProperties",
			"eventProperties",
			typeof(Dictionary<string, object>),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).EventProperties;
	}

	public class MarkObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(
			typeMap,
			"EventTags",
			"eventTags",
			typeof(Dictionary<string, object>),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).EventTags;
	}

	public class MarkObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(
			typeMap,
			"Log",
			"log",
			typeof(IZLogger),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).Log;
	}

	/// <summary>
	/// Context is the one member among the logging and context members that has a setter; Log
	/// beside it has none.
	/// </summary>
	public class MarkObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public MarkObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(
			typeMap,
			"Context",
			"context",
			typeof(IZContext),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).Context;

		/// <summary>
		/// The context reaches the Mark through RequireReference&lt;IZContext&gt;, like the other
		/// reference setters.
		/// </summary>
		public override void SetValue(object o, object val) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).Context = RequireReference<IZContext>(val, "Context");
	}

	/// <summary>
	/// Describes GetNotes as a query with an empty parameter list that returns Note[]; it is tagged
	/// "Score" rather than "Full".
	/// </summary>
	public class MarkObjectDescriptor_GetNotes_Method : ZMethodDescriptor
	{
		public MarkObjectDescriptor_GetNotes_Method(IZTypeMap typeMap) : base(
			typeMap,
			"GetNotes",
			ApiExecutionType.Query,
			new List<ZParameterDescriptor>(),
			typeof(Note[]),
			new HashSet<string> { "Score" }, null, false)
		{
		}

		/// <summary>
		/// The context and args are not used: after the same cast check the getters use, the call
		/// goes straight to Mark.GetNotes.
		/// </summary>
		public override object Invoke(IZContext context, object o, params object[] args) => (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a Mark")).GetNotes();
	}
}
