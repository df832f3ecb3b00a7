/*
 * Maps each AdminGrowthCard member to its own ZPropertyDescriptor subclass, so a caller holding
 * only a boxed object and a descriptor can read or write one member. Each constructor gives the
 * base the member name, a camel-case name, the CLR type, a default and a trailing flag. GetValue
 * and SetValue then downcast the object to AdminGrowthCard and touch exactly one member. Members
 * whose trailing flag is true are assigned with an `as` cast that turns null or a wrong type into
 * null. The others go through RequireReference or an unboxing cast, and the last five descriptors
 * carry the inherited and ignore flags.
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
	/// Descriptor for the card's Id string. Its trailing false flag goes with a setter that routes
	/// the value through RequireReference instead of a plain `as` cast.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_Id_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Id_Property(IZTypeMap typeMap)
			:base(typeMap, "Id", "id", typeof(String), null, new HashSet<string>{  }, null, false)
		{
			// Settable is switched on in the constructor body, after the base constructor has run.
			// Descriptors without this line, such as Uuid further down, also override no SetValue.
			IsSettable = true;
		}

		/// <summary>
		/// The `as` cast yields null for any object that is not an AdminGrowthCard, and that null
		/// fires the throw expression. When o itself is null, o.GetType() inside the message throws
		/// a NullReferenceException before the formatted one is built, so callers get the same
		/// exception type either way.
		/// </summary>
		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Id;
		}

		/// <summary>
		/// The card is cast before the right-hand side is evaluated. The value reaches
		/// RequireReference together with the literal "Id", so whatever that helper reports carries
		/// the member name.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Id = RequireReference<String>(val, "Id");
		}
	}

	/// <summary>
	/// Descriptor for the non-nullable Week timestamp. Its base default is null even though
	/// DateTime is a value type, so the setter supplies its own fallback.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_Week_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Week_Property(IZTypeMap typeMap)
			:base(typeMap, "Week", "week", typeof(DateTime), null, new HashSet<string>{  }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Week;
		}

		/// <summary>
		/// A null value becomes default(DateTime), which is DateTime.MinValue. Any non-null value
		/// must be a boxed DateTime, because unboxing a string or a DateTimeOffset throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Week = (DateTime)(val ?? default(DateTime));
		}
	}

	/// <summary>
	/// Descriptor for the integer Rank. It is registered with a default of 0, which matches the
	/// null fallback in SetValue, so keep the two in step.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_Rank_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Rank_Property(IZTypeMap typeMap)
			:base(typeMap, "Rank", "rank", typeof(int), 0, new HashSet<string>{  }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Rank;
		}

		/// <summary>
		/// Unboxing needs an exact boxed int. A null gives Rank 0 and a boxed 7 gives 7, but a
		/// boxed 7L or 7.0 throws InvalidCastException, so numbers read as another type must be
		/// converted before they reach this setter.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Rank = (int)(val ?? 0);
		}
	}

	/// <summary>
	/// Leak, Hypothesis, Change and Metric follow the same required-string pattern as Id: a
	/// trailing false flag, and a setter that passes the value and the member name to
	/// RequireReference.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_Leak_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Leak_Property(IZTypeMap typeMap)
			:base(typeMap, "Leak", "leak", typeof(String), null, new HashSet<string>{  }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Leak;
		}

		/// <summary>
		/// The argument "Leak" must match the member name given to the base constructor, so that
		/// both name the same member.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Leak = RequireReference<String>(val, "Leak");
		}
	}

	public class AdminGrowthCardObjectDescriptor_Hypothesis_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Hypothesis_Property(IZTypeMap typeMap)
			:base(typeMap, "Hypothesis", "hypothesis", typeof(String), null, new HashSet<string>{  }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Hypothesis;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Hypothesis = RequireReference<String>(val, "Hypothesis");
		}
	}

	public class AdminGrowthCardObjectDescriptor_Change_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Change_Property(IZTypeMap typeMap)
			:base(typeMap, "Change", "change", typeof(String), null, new HashSet<string>{  }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Change;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Change = RequireReference<String>(val, "Change");
		}
	}

	public class AdminGrowthCardObjectDescriptor_Metric_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Metric_Property(IZTypeMap typeMap)
			:base(typeMap, "Metric", "metric", typeof(String), null, new HashSet<string>{  }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Metric;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Metric = RequireReference<String>(val, "Metric");
		}
	}

	/// <summary>
	/// Descriptor for the double ExpectedLift. The base default of 0.0d mirrors the setter's null
	/// fallback.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_ExpectedLift_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_ExpectedLift_Property(IZTypeMap typeMap)
			:base(typeMap, "ExpectedLift", "expectedLift", typeof(Double), 0.0d, new HashSet<string>{  }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ExpectedLift;
		}

		/// <summary>
		/// The literal 0.0d boxes the fallback as a double, so the unboxing cast succeeds when val
		/// is null; a fallback of plain 0 would box an int and throw. A boxed int 2 from a caller
		/// still throws, so a lift of 2 must arrive as 2.0.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ExpectedLift = (double)(val ?? 0.0d);
		}
	}

	/// <summary>
	/// First descriptor with a trailing true flag. From here through SuggestedVariants, every
	/// setter assigns with a plain `as` cast rather than RequireReference.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_Effort_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Effort_Property(IZTypeMap typeMap)
			:base(typeMap, "Effort", "effort", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Effort;
		}

		/// <summary>
		/// `val as String` never throws on the value. A null stays null, and a non-string such as a
		/// boxed int also becomes null, which silently clears Effort.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Effort = val as String;
		}
	}

	/// <summary>
	/// Risk and Surface behave exactly like Effort: an optional string, where any non-string value
	/// is stored as null.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_Risk_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Risk_Property(IZTypeMap typeMap)
			:base(typeMap, "Risk", "risk", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Risk;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Risk = val as String;
		}
	}

	public class AdminGrowthCardObjectDescriptor_Surface_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Surface_Property(IZTypeMap typeMap)
			:base(typeMap, "Surface", "surface", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Surface;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Surface = val as String;
		}
	}

	/// <summary>
	/// Descriptor for the nullable WithdrawnAt timestamp. Unlike Week, a null is stored as having
	/// no value instead of being replaced with a default.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_WithdrawnAt_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_WithdrawnAt_Property(IZTypeMap typeMap)
			:base(typeMap, "WithdrawnAt", "withdrawnAt", typeof(DateTime?), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).WithdrawnAt;
		}

		/// <summary>
		/// `as DateTime?` turns a boxed DateTime into a value and turns anything else into null,
		/// including a date written as text. Text must therefore be parsed to DateTime before this
		/// call.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).WithdrawnAt = val as DateTime?;
		}
	}

	/// <summary>
	/// WithdrawReason is an optional string like Effort. Nothing here ties it to WithdrawnAt, so
	/// either one can be set without the other.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_WithdrawReason_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_WithdrawReason_Property(IZTypeMap typeMap)
			:base(typeMap, "WithdrawReason", "withdrawReason", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).WithdrawReason;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).WithdrawReason = val as String;
		}
	}

	/// <summary>
	/// ConflictingExperimentId and ConflictingExperimentState are two independent optional strings.
	/// The setters do not check that the two are set together.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_ConflictingExperimentId_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_ConflictingExperimentId_Property(IZTypeMap typeMap)
			:base(typeMap, "ConflictingExperimentId", "conflictingExperimentId", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ConflictingExperimentId;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ConflictingExperimentId = val as String;
		}
	}

	public class AdminGrowthCardObjectDescriptor_ConflictingExperimentState_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_ConflictingExperimentState_Property(IZTypeMap typeMap)
			:base(typeMap, "ConflictingExperimentState", "conflictingExperimentState", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ConflictingExperimentState;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ConflictingExperimentState = val as String;
		}
	}

	/// <summary>
	/// AcceptedAt follows the same nullable-timestamp rule as WithdrawnAt: a boxed DateTime or else
	/// null.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_AcceptedAt_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_AcceptedAt_Property(IZTypeMap typeMap)
			:base(typeMap, "AcceptedAt", "acceptedAt", typeof(DateTime?), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).AcceptedAt;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).AcceptedAt = val as DateTime?;
		}
	}

	/// <summary>
	/// AcceptedBy is an optional string that is set independently of AcceptedAt.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_AcceptedBy_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_AcceptedBy_Property(IZTypeMap typeMap)
			:base(typeMap, "AcceptedBy", "acceptedBy", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).AcceptedBy;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).AcceptedBy = val as String;
		}
	}

	/// <summary>
	/// ExperimentId and ExperimentState take the same `as String` path as the
	/// conflicting-experiment pair above.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_ExperimentId_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_ExperimentId_Property(IZTypeMap typeMap)
			:base(typeMap, "ExperimentId", "experimentId", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ExperimentId;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ExperimentId = val as String;
		}
	}

	public class AdminGrowthCardObjectDescriptor_ExperimentState_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_ExperimentState_Property(IZTypeMap typeMap)
			:base(typeMap, "ExperimentState", "experimentState", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ExperimentState;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).ExperimentState = val as String;
		}
	}

	/// <summary>
	/// MissingCapability and SuggestedKey are optional strings, so a value of any other type clears
	/// them to null.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_MissingCapability_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_MissingCapability_Property(IZTypeMap typeMap)
			:base(typeMap, "MissingCapability", "missingCapability", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).MissingCapability;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).MissingCapability = val as String;
		}
	}

	public class AdminGrowthCardObjectDescriptor_SuggestedKey_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_SuggestedKey_Property(IZTypeMap typeMap)
			:base(typeMap, "SuggestedKey", "suggestedKey", typeof(String), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).SuggestedKey;
		}

		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).SuggestedKey = val as String;
		}
	}

	/// <summary>
	/// Descriptor for the card's list of suggested variant strings, registered with the closed type
	/// List&lt;String&gt;.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_SuggestedVariants_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_SuggestedVariants_Property(IZTypeMap typeMap)
			:base(typeMap, "SuggestedVariants", "suggestedVariants", typeof(List<String>), null, new HashSet<string>{  }, null, true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).SuggestedVariants;
		}

		/// <summary>
		/// Only a List&lt;String&gt; is kept; an array or another sequence of strings fails the
		/// `as` cast and leaves SuggestedVariants null. The list instance is stored as given, so
		/// later changes made through the caller's reference show on the card.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).SuggestedVariants = val as List<String>;
		}
	}

	/// <summary>
	/// Uuid, EventProperties, EventTags and Log are inherited members with both ignore flags set,
	/// and each of them overrides only GetValue.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
			:base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<string>{  }, null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Uuid;
		}
	}

	/// <summary>
	/// EventProperties and EventTags share the same Dictionary&lt;string, Object&gt; type, and
	/// GetValue returns the card's own dictionary instance.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
			:base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, Object>), null, new HashSet<string>{  }, null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).EventProperties;
		}
	}

	public class AdminGrowthCardObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
			:base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, Object>), null, new HashSet<string>{  }, null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).EventTags;
		}
	}

	/// <summary>
	/// Log exposes the card's IZLogger through GetValue only. It takes a null default and has no
	/// setter override.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Log_Property(IZTypeMap typeMap)
			:base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>{  }, null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Log;
		}
	}

	/// <summary>
	/// Context adds IsSettable to the ignore and inherited flags of the four descriptors above. It
	/// is the only one of those five that overrides SetValue.
	/// </summary>
	public class AdminGrowthCardObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public AdminGrowthCardObjectDescriptor_Context_Property(IZTypeMap typeMap)
			:base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>{  }, null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			return (o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Context;
		}

		/// <summary>
		/// The value goes through RequireReference&lt;IZContext&gt; with the name "Context", the
		/// same path the required string members use.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as AdminGrowthCard ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthCard", o.GetType()))).Context = RequireReference<IZContext>(val, "Context");
		}
	}
}
