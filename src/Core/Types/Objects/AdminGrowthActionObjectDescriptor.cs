/*
 * Describes Veldetro.Core.Analytics.AdminGrowthAction to the type map. The object descriptor's
 * constructor creates one property descriptor per member and registers it through LoadProperty.
 * Every property class reads or writes its member through a GetValue or SetValue override that
 * first casts the incoming object to AdminGrowthAction. The first twenty members set IsSettable.
 * The last five are marked input-ignored, output-ignored and inherited, and only Context among
 * them gets a writer. Required reference setters go through ZTypeDescriptor.RequireReference,
 * optional strings and dates use an as-cast that turns anything else into null, and value-type
 * setters unbox with a default for null.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Holds no state of its own; all it knows about AdminGrowthAction lives in the property
    /// descriptors its constructor loads.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Passes two names, AdminGrowthAction and AdminGrowthActionInput, where the
        /// AchievementKind descriptor passes one name twice. It also passes the CLR type that every
        /// GetValue and SetValue below casts to, two false flags and a zero byte.
        /// </summary>
        public AdminGrowthActionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AdminGrowthAction", "AdminGrowthActionInput", typeof(Veldetro.Core.Analytics.AdminGrowthAction), false, false, (byte)0)
        {
            // Each of the 25 property classes declared below is created exactly once here with the
            // same typeMap. A property class added to this file only becomes part of the
            // descriptor once a LoadProperty line constructs it.
            LoadProperty(new AdminGrowthActionObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_Week_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_ActionClass_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_State_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_CanonicalEvidence_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_SystemReason_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_Target_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_PageId_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_Keyword_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_Summary_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_Rationale_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_PredictedMetric_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_PredictedDelta_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_Rank_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_DecidedBy_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_DecisionReason_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_ShippedAt_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_VerifiedByCrawl_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_ExperimentStartedAt_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new AdminGrowthActionObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Required string key: IsSettable is on, the last constructor flag is false, and writes go
    /// through RequireReference.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The arguments are the member name, its camel-cased name, the CLR type, a null default, a
        /// fresh empty HashSet&lt;string&gt;, no IApiAuthorize and a final flag. Across this file
        /// that flag is true for exactly the ten properties whose setter lets null through, and
        /// false for all the others.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// The as-cast yields null for any object that is not an AdminGrowthAction, and the ??
        /// throw then raises NullReferenceException with a message naming the actual type; passing
        /// a string, for example, reports System.String. A null o also ends in
        /// NullReferenceException, thrown by the GetType call while the message is built. Every
        /// GetValue and SetValue in this file uses this same guard.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Id;
        }

        /// <summary>
        /// Hands the raw value and the property name to
        /// ZTypeDescriptor.RequireReference&lt;string&gt; and stores its result. C# evaluates the
        /// assignment target first, so a wrong target object throws before val is looked at.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    /// <summary>
    /// Non-nullable DateTime member whose descriptor still passes a null default value; the setter
    /// below maps null to default(DateTime).
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_Week_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_Week_Property(IZTypeMap typeMap) : base(typeMap, "Week", "week", typeof(System.DateTime), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Week;
        }

        /// <summary>
        /// A null val is stored as new DateTime(), which is DateTime.MinValue with Kind
        /// Unspecified. Any non-null val must be a boxed DateTime, because a boxed DateTimeOffset
        /// or a string fails the unboxing cast with InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Week = (val == null ? new System.DateTime() : (System.DateTime)val);
        }
    }

    /// <summary>
    /// ActionClass, and State after it, follow the Id pattern exactly: required strings, final flag
    /// false, written through RequireReference.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_ActionClass_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_ActionClass_Property(IZTypeMap typeMap) : base(typeMap, "ActionClass", "actionClass", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).ActionClass;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).ActionClass = ZTypeDescriptor.RequireReference<string>(val, "ActionClass");
        }
    }

    public class AdminGrowthActionObjectDescriptor_State_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_State_Property(IZTypeMap typeMap) : base(typeMap, "State", "state", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).State;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).State = ZTypeDescriptor.RequireReference<string>(val, "State");
        }
    }

    /// <summary>
    /// First of the optional strings: the final constructor flag is true and the setter accepts
    /// null, so clearing the member means passing null.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_CanonicalEvidence_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_CanonicalEvidence_Property(IZTypeMap typeMap) : base(typeMap, "CanonicalEvidence", "canonicalEvidence", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).CanonicalEvidence;
        }

        /// <summary>
        /// val as string never throws on a type mismatch. A null stays null, and a non-string such
        /// as a boxed int 3 is also stored as null, discarding the value without an error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).CanonicalEvidence = val as string;
        }
    }

    /// <summary>
    /// SystemReason is an optional string with the same null-accepting setter as CanonicalEvidence.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_SystemReason_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_SystemReason_Property(IZTypeMap typeMap) : base(typeMap, "SystemReason", "systemReason", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).SystemReason;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).SystemReason = val as string;
        }
    }

    /// <summary>
    /// Target is another optional string; a non-string value written to it becomes null.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_Target_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_Target_Property(IZTypeMap typeMap) : base(typeMap, "Target", "target", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Target;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Target = val as string;
        }
    }

    /// <summary>
    /// PageId is typed as a plain string, not a numeric id, and is optional with the final flag
    /// true.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_PageId_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_PageId_Property(IZTypeMap typeMap) : base(typeMap, "PageId", "pageId", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).PageId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).PageId = val as string;
        }
    }

    /// <summary>
    /// Keyword closes the run of optional strings that begins at CanonicalEvidence.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_Keyword_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_Keyword_Property(IZTypeMap typeMap) : base(typeMap, "Keyword", "keyword", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Keyword;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Keyword = val as string;
        }
    }

    /// <summary>
    /// Handled like Week: a non-nullable DateTime with a null default argument, and a setter that
    /// stores default(DateTime) for null.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).CreatedAt;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).CreatedAt = (val == null ? new System.DateTime() : (System.DateTime)val);
        }
    }

    /// <summary>
    /// Summary sits among optional members but is required: its final flag is false and writes go
    /// through RequireReference, unlike Rationale right after it.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_Summary_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_Summary_Property(IZTypeMap typeMap) : base(typeMap, "Summary", "summary", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Summary;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Summary = ZTypeDescriptor.RequireReference<string>(val, "Summary");
        }
    }

    /// <summary>
    /// Rationale is optional again: the final flag is true and the setter stores null for anything
    /// that is not a string.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_Rationale_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_Rationale_Property(IZTypeMap typeMap) : base(typeMap, "Rationale", "rationale", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Rationale;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Rationale = val as string;
        }
    }

    /// <summary>
    /// PredictedMetric is a required string like Summary, while its companion PredictedDelta is a
    /// double.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_PredictedMetric_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_PredictedMetric_Property(IZTypeMap typeMap) : base(typeMap, "PredictedMetric", "predictedMetric", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).PredictedMetric;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).PredictedMetric = ZTypeDescriptor.RequireReference<string>(val, "PredictedMetric");
        }
    }

    public class AdminGrowthActionObjectDescriptor_PredictedDelta_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike the reference-typed properties, the default value argument here is a boxed 0.0,
        /// matching the double member.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_PredictedDelta_Property(IZTypeMap typeMap) : base(typeMap, "PredictedDelta", "predictedDelta", typeof(double), (object)0.0, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).PredictedDelta;
        }

        /// <summary>
        /// The ?? turns null into 0.0 before unboxing. Any other val must already be a boxed
        /// double, so a boxed int 2 or a float 0.5f throws InvalidCastException, while a boxed 0.15
        /// stores 0.15.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).PredictedDelta = (double)(val ?? (object)0.0);
        }
    }

    public class AdminGrowthActionObjectDescriptor_Rank_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default value argument is a boxed int 0, the counterpart of the 0.0 used for
        /// PredictedDelta.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_Rank_Property(IZTypeMap typeMap) : base(typeMap, "Rank", "rank", typeof(int), (object)0, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Rank;
        }

        /// <summary>
        /// A null val stores 0. The unboxing cast accepts only a boxed int, so a boxed long 3L or a
        /// double 3.0 throws InvalidCastException instead of being converted.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Rank = (int)(val ?? (object)0);
        }
    }

    /// <summary>
    /// DecidedBy, and DecisionReason after it, are optional strings written with val as string,
    /// with the final flag true.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_DecidedBy_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_DecidedBy_Property(IZTypeMap typeMap) : base(typeMap, "DecidedBy", "decidedBy", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).DecidedBy;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).DecidedBy = val as string;
        }
    }

    /// <summary>
    /// DecisionReason takes null freely, so clearing it needs no special value.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_DecisionReason_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_DecisionReason_Property(IZTypeMap typeMap) : base(typeMap, "DecisionReason", "decisionReason", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).DecisionReason;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).DecisionReason = val as string;
        }
    }

    public class AdminGrowthActionObjectDescriptor_ShippedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Nullable DateTime with the final flag true. Unlike Week and CreatedAt, null here is a
        /// real stored value rather than being replaced by DateTime.MinValue.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_ShippedAt_Property(IZTypeMap typeMap) : base(typeMap, "ShippedAt", "shippedAt", typeof(System.DateTime?), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).ShippedAt;
        }

        /// <summary>
        /// val as DateTime? gives the date for a boxed DateTime and null for null or any other
        /// type. A string holding date text is therefore stored as null, not parsed.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).ShippedAt = val as System.DateTime?;
        }
    }

    public class AdminGrowthActionObjectDescriptor_VerifiedByCrawl_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default value argument is a boxed false, and the member is a plain bool, settable
        /// like the others in the first twenty.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_VerifiedByCrawl_Property(IZTypeMap typeMap) : base(typeMap, "VerifiedByCrawl", "verifiedByCrawl", typeof(bool), (object)false, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).VerifiedByCrawl;
        }

        /// <summary>
        /// A null val stores false; a non-bool val such as a boxed int 1 fails the unboxing cast
        /// with InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).VerifiedByCrawl = (bool)(val ?? (object)false);
        }
    }

    public class AdminGrowthActionObjectDescriptor_ExperimentStartedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same nullable-date handling as ShippedAt, including the as-cast that turns a
        /// non-DateTime val into null.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_ExperimentStartedAt_Property(IZTypeMap typeMap) : base(typeMap, "ExperimentStartedAt", "experimentStartedAt", typeof(System.DateTime?), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).ExperimentStartedAt;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).ExperimentStartedAt = val as System.DateTime?;
        }
    }

    /// <summary>
    /// First of the five descriptors flagged IsInherited, all of which also ignore input and
    /// output. Of these five, only Context sets IsSettable or overrides SetValue.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// IsSettable is never set here, and the class overrides only GetValue, so it supplies a
        /// reader but no writer of its own.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the Uuid string behind the same type guard as the other readers.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Uuid;
        }
    }

    public class AdminGrowthActionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as Dictionary&lt;string, object&gt;, with input and output ignored and no writer
        /// in this class.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).EventProperties;
        }
    }

    /// <summary>
    /// EventTags has the same shape as EventProperties: a Dictionary&lt;string, object&gt; with a
    /// reader only.
    /// </summary>
    public class AdminGrowthActionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public AdminGrowthActionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).EventTags;
        }
    }

    public class AdminGrowthActionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Exposes the object's IZLogger through a descriptor that has only a reader and is ignored
        /// for input and output.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Log;
        }
    }

    public class AdminGrowthActionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the only member of the ignored group that sets IsSettable, so it is the one
        /// of the five with a writer.
        /// </summary>
        public AdminGrowthActionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Context;
        }

        /// <summary>
        /// Writes go through RequireReference&lt;IZContext&gt; with the name Context, the same path
        /// the required strings take.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.AdminGrowthAction ?? throw new NullReferenceException(string.Format("{0} is not a AdminGrowthAction", (object)o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
