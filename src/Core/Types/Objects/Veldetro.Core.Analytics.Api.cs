/*
 * Exposes the properties of analytics types through descriptor objects that read and write them
 * given only an object reference. Each ZObjectDescriptor subclass names a CLR type and passes
 * property descriptors to LoadProperty in its constructor. Each ZPropertyDescriptor subclass
 * passes a PascalCase name, a camelCase name and the property type to its base. It overrides
 * GetValue, and also SetValue where the property is writable. The accessors cast the target with
 * `as` and throw NullReferenceException when the cast fails. The Log, Context, Uuid,
 * EventProperties and EventTags descriptors are flagged as ignored for input and output and as
 * inherited.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Read-only accessor for TrackEventsResult.Log. There is no SetValue override, IsSettable is
	/// never set here, and the property is flagged as ignored for both input and output.
	/// </summary>
	public class TrackEventsResultObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public TrackEventsResultObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			
		}

		/// <summary>
		/// A target of the wrong type makes `as` yield null, so the `??` throws with the runtime
		/// type in the message. If o itself is null, o.GetType() throws a NullReferenceException
		/// while the message is being built. Either way a bad target ends in that exception type,
		/// and this pattern repeats in every accessor below.
		/// </summary>
		public override object GetValue(object o)
		{ return (o as TrackEventsResult ?? throw new NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Log; }
	}

	/// <summary>
	/// Carries the same ignore and inherited flags as the Log descriptor above, but is also marked
	/// settable and overrides SetValue.
	/// </summary>
	public class TrackEventsResultObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public TrackEventsResultObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackEventsResult ?? throw new NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Context; }
		/// <summary>
		/// The receiver is evaluated before the right-hand side, so a wrong target type throws
		/// before val is looked at. The value then goes through ZTypeDescriptor.RequireReference
		/// with the name "Context" instead of the plain `as` used by the nullable properties
		/// further down.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackEventsResult ?? throw new NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Context = (IZContext) ZTypeDescriptor.RequireReference<IZContext>(val, "Context"); }
	}

	/// <summary>
	/// Registers no properties. It also differs from the other object descriptors here: it passes
	/// the same string for both names and true as the second boolean, where the others pass the
	/// type name plus "Input" and false.
	/// </summary>
	public class TrackingChoiceObjectDescriptor : ZObjectDescriptor
	{
		public TrackingChoiceObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "TrackingChoice", "TrackingChoice", typeof(TrackingChoice), false, true, 0)
		{ }
	}

	/// <summary>
	/// Registers nine descriptors in a fixed order. First come four settable request fields without
	/// ignore flags, then Uuid, EventProperties, EventTags, Log and Context, which are ignored for
	/// input and output. Adding a property means adding both a descriptor class and a LoadProperty
	/// call here; a class that is never passed here is not registered by this constructor.
	/// </summary>
	public class TrackingControlInputObjectDescriptor : ZObjectDescriptor
	{
		public TrackingControlInputObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "TrackingControlInput", "TrackingControlInputInput", typeof(TrackingControlInput), false, false, 0)
		{
			LoadProperty(new TrackingControlInputObjectDescriptor_OperationId_Property(typeMap));
			LoadProperty(new TrackingControlInputObjectDescriptor_ExpectedRevision_Property(typeMap));
			LoadProperty(new TrackingControlInputObjectDescriptor_Choice_Property(typeMap));
			LoadProperty(new TrackingControlInputObjectDescriptor_Preference_Property(typeMap));
			LoadProperty(new TrackingControlInputObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new TrackingControlInputObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new TrackingControlInputObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new TrackingControlInputObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new TrackingControlInputObjectDescriptor_Context_Property(typeMap));
			
		}
	}

	/// <summary>
	/// Passes false as the last base argument and writes through RequireReference. The receipt's
	/// OperationId descriptor passes true and writes with `as`, so the two treat a null or
	/// non-string value by different routes.
	/// </summary>
	public class TrackingControlInputObjectDescriptor_OperationId_Property : ZPropertyDescriptor
	{
		public TrackingControlInputObjectDescriptor_OperationId_Property(IZTypeMap typeMap) : base(typeMap, "OperationId", "operationId", typeof(string), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).OperationId; }
		public override void SetValue(object o, object val)
		{ (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).OperationId = (string) ZTypeDescriptor.RequireReference<string>(val, "OperationId"); }
	}

	public class TrackingControlInputObjectDescriptor_ExpectedRevision_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The 0L default given to the base matches the fallback in SetValue, so writing null
		/// leaves ExpectedRevision at 0.
		/// </summary>
		public TrackingControlInputObjectDescriptor_ExpectedRevision_Property(IZTypeMap typeMap) : base(typeMap, "ExpectedRevision", "expectedRevision", typeof(long), 0L, new HashSet<string>(), null, false)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).ExpectedRevision; }
		/// <summary>
		/// The (long) cast is an unbox, so val must be a boxed long exactly. A boxed int such as 5
		/// throws InvalidCastException instead of widening to 5L; null becomes 0L through the `??`.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).ExpectedRevision = (long) (val ?? 0L); }
	}

	public class TrackingControlInputObjectDescriptor_Choice_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The base gets null as the default, but SetValue maps a null write to
		/// TrackingChoice.Unknown.
		/// </summary>
		public TrackingControlInputObjectDescriptor_Choice_Property(IZTypeMap typeMap) : base(typeMap, "Choice", "choice", typeof(TrackingChoice), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).Choice; }
		/// <summary>
		/// A non-null val must be a boxed TrackingChoice or a boxed value of its underlying
		/// integral type to unbox. Any other boxed type throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).Choice = (TrackingChoice) (val ?? TrackingChoice.Unknown); }
	}

	public class TrackingControlInputObjectDescriptor_Preference_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The set argument holds a single null entry here, where most descriptors pass an empty
		/// set. Like the other descriptors that write with `as`, it passes true as the last base
		/// argument.
		/// </summary>
		public TrackingControlInputObjectDescriptor_Preference_Property(IZTypeMap typeMap) : base(typeMap, "Preference", "preference", typeof(TrackingPreference), null, new HashSet<string> {null}, null, true)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).Preference; }
		/// <summary>
		/// `as` turns both null and any value that is not a TrackingPreference into null. Such a
		/// write clears Preference without throwing.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).Preference = val as TrackingPreference; }
	}

	public class TrackingControlInputObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Read-only and flagged as ignored for input and output, like Log. EventProperties and
		/// EventTags below follow the same pattern, typed as Dictionary&lt;string, object&gt;.
		/// </summary>
		public TrackingControlInputObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).Uuid; }
	}

	public class TrackingControlInputObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// There is no SetValue, so the dictionary can only be read through this descriptor, never
		/// replaced.
		/// </summary>
		public TrackingControlInputObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).EventProperties; }
	}

	public class TrackingControlInputObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public TrackingControlInputObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).EventTags; }
	}

	/// <summary>
	/// Same shape as the TrackEventsResult Log descriptor, bound to TrackingControlInput instead.
	/// </summary>
	public class TrackingControlInputObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public TrackingControlInputObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).Log; }
	}

	/// <summary>
	/// Same shape as the TrackEventsResult Context descriptor: ignored for input and output,
	/// inherited, and still settable.
	/// </summary>
	public class TrackingControlInputObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public TrackingControlInputObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).Context; }
		/// <summary>
		/// RequireReference is called only after the target cast succeeds, as in the other Context
		/// setters.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlInput ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlInput")).Context = (IZContext) ZTypeDescriptor.RequireReference<IZContext>(val, "Context"); }
	}

	/// <summary>
	/// Registers thirteen descriptors. Eight settable receipt fields come first, then the same five
	/// ignored descriptors that the input uses, in the same order.
	/// </summary>
	public class TrackingControlReceiptObjectDescriptor : ZObjectDescriptor
	{
		public TrackingControlReceiptObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "TrackingControlReceipt", "TrackingControlReceiptInput", typeof(TrackingControlReceipt), false, false, 0)
		{
			LoadProperty(new TrackingControlReceiptObjectDescriptor_OriginInstallId_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_Revision_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_Choice_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_ExpiresAt_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_PolicyVersion_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_PolicyKind_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_OperationId_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_Conflict_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new TrackingControlReceiptObjectDescriptor_Context_Property(typeMap));
			
		}
	}

	public class TrackingControlReceiptObjectDescriptor_OriginInstallId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Passes true as the last base argument and writes with `as`, so null or a non-string
		/// value stores null. The evidence OriginInstallId descriptor further down is built the
		/// same way.
		/// </summary>
		public TrackingControlReceiptObjectDescriptor_OriginInstallId_Property(IZTypeMap typeMap) : base(typeMap, "OriginInstallId", "originInstallId", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).OriginInstallId; }
		public override void SetValue(object o, object val)
		{ (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).OriginInstallId = val as string; }
	}

	public class TrackingControlReceiptObjectDescriptor_Revision_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Built like ExpectedRevision on the input: default 0L, and a null write stores 0.
		/// </summary>
		public TrackingControlReceiptObjectDescriptor_Revision_Property(IZTypeMap typeMap) : base(typeMap, "Revision", "revision", typeof(long), 0L, new HashSet<string>(), null, false)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Revision; }
		/// <summary>
		/// Unboxing requires a boxed long; for example a boxed int 7 throws InvalidCastException,
		/// while null becomes 0L.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Revision = (long) (val ?? 0L); }
	}

	public class TrackingControlReceiptObjectDescriptor_Choice_Property : ZPropertyDescriptor
	{
		public TrackingControlReceiptObjectDescriptor_Choice_Property(IZTypeMap typeMap) : base(typeMap, "Choice", "choice", typeof(TrackingChoice), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Choice; }
		public override void SetValue(object o, object val)
		{ (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Choice = (TrackingChoice) (val ?? TrackingChoice.Unknown); }
	}

	public class TrackingControlReceiptObjectDescriptor_ExpiresAt_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Typed as DateTime? with a null default and true as the last base argument, which matches
		/// a setter that accepts null.
		/// </summary>
		public TrackingControlReceiptObjectDescriptor_ExpiresAt_Property(IZTypeMap typeMap) : base(typeMap, "ExpiresAt", "expiresAt", typeof(DateTime?), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).ExpiresAt; }
		/// <summary>
		/// `as DateTime?` keeps a boxed DateTime. Null, or any other type such as a date string,
		/// becomes null and clears ExpiresAt without an exception.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).ExpiresAt = val as DateTime?; }
	}

	public class TrackingControlReceiptObjectDescriptor_PolicyVersion_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The int default 0 given to the base matches the null fallback in SetValue.
		/// </summary>
		public TrackingControlReceiptObjectDescriptor_PolicyVersion_Property(IZTypeMap typeMap) : base(typeMap, "PolicyVersion", "policyVersion", typeof(int), 0, new HashSet<string>(), null, false)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).PolicyVersion; }
		/// <summary>
		/// (int) unboxing needs a boxed int: a boxed long such as 3L throws InvalidCastException,
		/// and null stores 0.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).PolicyVersion = (int) (val ?? 0); }
	}

	public class TrackingControlReceiptObjectDescriptor_PolicyKind_Property : ZPropertyDescriptor
	{
		public TrackingControlReceiptObjectDescriptor_PolicyKind_Property(IZTypeMap typeMap) : base(typeMap, "PolicyKind", "policyKind", typeof(TrackingPolicyKind), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).PolicyKind; }
		/// <summary>
		/// A null write stores TrackingPolicyKind.Unavailable; a non-null value must unbox to
		/// TrackingPolicyKind or its underlying type.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).PolicyKind = (TrackingPolicyKind) (val ?? TrackingPolicyKind.Unavailable); }
	}

	public class TrackingControlReceiptObjectDescriptor_OperationId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Unlike the input's OperationId, this one passes true as the last base argument and
		/// writes with `as` instead of RequireReference.
		/// </summary>
		public TrackingControlReceiptObjectDescriptor_OperationId_Property(IZTypeMap typeMap) : base(typeMap, "OperationId", "operationId", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).OperationId; }
		/// <summary>
		/// A non-string val is stored as null rather than throwing.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).OperationId = val as string; }
	}

	public class TrackingControlReceiptObjectDescriptor_Conflict_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The bool default false passed to the base is also the value stored when null is written.
		/// </summary>
		public TrackingControlReceiptObjectDescriptor_Conflict_Property(IZTypeMap typeMap) : base(typeMap, "Conflict", "conflict", typeof(bool), false, new HashSet<string>(), null, false)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Conflict; }
		/// <summary>
		/// A boxed non-bool value, for example the int 1, throws InvalidCastException on unbox
		/// instead of being read as true.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Conflict = (bool) (val ?? false); }
	}

	/// <summary>
	/// Read-only and ignored for input and output, matching the Uuid descriptor on
	/// TrackingControlInput.
	/// </summary>
	public class TrackingControlReceiptObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public TrackingControlReceiptObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Uuid; }
	}

	/// <summary>
	/// Read-only dictionary accessors, as on the input type; EventTags below is identical apart
	/// from the property read.
	/// </summary>
	public class TrackingControlReceiptObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		public TrackingControlReceiptObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).EventProperties; }
	}

	public class TrackingControlReceiptObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public TrackingControlReceiptObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).EventTags; }
	}

	/// <summary>
	/// Read-only Log accessor, flagged the same way as the other Log descriptors in this file.
	/// </summary>
	public class TrackingControlReceiptObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public TrackingControlReceiptObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Log; }
	}

	/// <summary>
	/// Settable but ignored for input and output, matching the other Context descriptors.
	/// </summary>
	public class TrackingControlReceiptObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public TrackingControlReceiptObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Context; }
		public override void SetValue(object o, object val)
		{ (o as TrackingControlReceipt ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingControlReceipt")).Context = (IZContext) ZTypeDescriptor.RequireReference<IZContext>(val, "Context"); }
	}

	/// <summary>
	/// Registers eight descriptors. OriginInstallId, Revision and Preference come first, followed
	/// by Uuid, EventProperties, EventTags, Log and Context, in the same order the input and
	/// receipt descriptors use.
	/// </summary>
	public class TrackingEvidenceObjectDescriptor : ZObjectDescriptor
	{
		public TrackingEvidenceObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "TrackingEvidence", "TrackingEvidenceInput", typeof(TrackingEvidence), false, false, 0)
		{
			LoadProperty(new TrackingEvidenceObjectDescriptor_OriginInstallId_Property(typeMap));
			LoadProperty(new TrackingEvidenceObjectDescriptor_Revision_Property(typeMap));
			LoadProperty(new TrackingEvidenceObjectDescriptor_Preference_Property(typeMap));
			LoadProperty(new TrackingEvidenceObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new TrackingEvidenceObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new TrackingEvidenceObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new TrackingEvidenceObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new TrackingEvidenceObjectDescriptor_Context_Property(typeMap));
			
		}
	}

	/// <summary>
	/// Mirrors the receipt's OriginInstallId: true as the last base argument, with a setter that
	/// turns null or non-string values into null.
	/// </summary>
	public class TrackingEvidenceObjectDescriptor_OriginInstallId_Property : ZPropertyDescriptor
	{
		public TrackingEvidenceObjectDescriptor_OriginInstallId_Property(IZTypeMap typeMap) : base(typeMap, "OriginInstallId", "originInstallId", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).OriginInstallId; }
		public override void SetValue(object o, object val)
		{ (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).OriginInstallId = val as string; }
	}

	/// <summary>
	/// Default 0L, matching the null fallback in SetValue, as with the receipt's Revision.
	/// </summary>
	public class TrackingEvidenceObjectDescriptor_Revision_Property : ZPropertyDescriptor
	{
		public TrackingEvidenceObjectDescriptor_Revision_Property(IZTypeMap typeMap) : base(typeMap, "Revision", "revision", typeof(long), 0L, new HashSet<string>(), null, false)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).Revision; }
		/// <summary>
		/// val must be a boxed long or null; any other boxed numeric type throws
		/// InvalidCastException on unbox.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).Revision = (long) (val ?? 0L); }
	}

	public class TrackingEvidenceObjectDescriptor_Preference_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Built exactly like the input's Preference descriptor, with the same single-null set and
		/// true as the last argument.
		/// </summary>
		public TrackingEvidenceObjectDescriptor_Preference_Property(IZTypeMap typeMap) : base(typeMap, "Preference", "preference", typeof(TrackingPreference), null, new HashSet<string> {null}, null, true)
		{
			IsSettable = true;
			
		}

		public override object GetValue(object o)
		{ return (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).Preference; }
		/// <summary>
		/// Null or a value that is not a TrackingPreference clears Preference to null without
		/// throwing.
		/// </summary>
		public override void SetValue(object o, object val)
		{ (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).Preference = val as TrackingPreference; }
	}

}
