    /*
     * Builds the type map's description of WebPageDocumentChallenge. The object descriptor names
     * the type and its input type, then registers one property descriptor per member through
     * LoadProperty. Each property descriptor gives its base the member's names, its CLR type and a
     * default value, and it casts the target to WebPageDocumentChallenge before reading or writing
     * that member. Setters differ by member type: reference members go through RequireReference,
     * non-nullable value types replace null with a fixed fallback, and nullable members use an
     * as-cast that turns null or a mismatched value into null. The last five registered members
     * are flagged as ignored for input and output and as inherited.
     */
    using System;
    using System.Collections.Generic;
    using IZ.Core.Api;
    using IZ.Core.Api.Types;
    using IZ.Core.Data.Attributes;
    using IZ.Core.Observability.Logging;
    using IZ.Core.Contexts;

    #nullable disable
namespace Veldetro.Core.Types.Objects
{
    public class WebPageDocumentChallengeObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The second name is the first with Input appended. The two false flags and the zero byte
        /// are the same as in the diagram descriptor's base call.
        /// </summary>
        public WebPageDocumentChallengeObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageDocumentChallenge", "WebPageDocumentChallengeInput", typeof (global::Veldetro.Core.WebPages.WebPageDocumentChallenge), false, false, (byte)0)
        {
            // LoadProperty is called once per member, with the challenge-specific members
            // ChallengeId through FlagVal first and the shared Uuid, EventProperties, EventTags,
            // Log and Context last. Adding a member takes both a property class and a call here,
            // or this descriptor does not register it.
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_ChallengeId_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_Order_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_PlayableId_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_PassingLevel_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_StartingLevel_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_MinRewardCoins_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_MaxRewardCoins_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_MaxAttempts_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_FlagVal_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new WebPageDocumentChallengeObjectDescriptor_Context_Property(typeMap));
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_ChallengeId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentChallengeObjectDescriptor_ChallengeId_Property(IZTypeMap typeMap) : base(typeMap, "ChallengeId", "challengeId", typeof (System.String), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsSettable = true;
        }
        /// <summary>
        /// When o is null, o.GetType() in the message throws its own NullReferenceException. Null
        /// targets and wrong-typed targets therefore both surface as NullReferenceException.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).ChallengeId;
        }
        /// <summary>
        /// ChallengeId is assigned through RequireReference, and its base call passes false as the
        /// final argument. In every descriptor in these files, that final argument is true exactly
        /// where the setter accepts null through an as-cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).ChallengeId = ZTypeDescriptor.RequireReference<System.String>(val, "ChallengeId");
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_Order_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The fifth base argument, 0, is the same value that SetValue substitutes when it is
        /// handed null.
        /// </summary>
        public WebPageDocumentChallengeObjectDescriptor_Order_Property(IZTypeMap typeMap) : base(typeMap, "Order", "order", typeof (System.Int32), 0, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsSettable = true;
        }
        /// <summary>
        /// The int comes back boxed, so callers receive an object holding, for example, 3, which
        /// must be unboxed as int.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).Order;
        }
        /// <summary>
        /// Null becomes 0. A non-null value must be a boxed int, because unboxing needs the exact
        /// type: passing 3L throws InvalidCastException instead of storing 3.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).Order = (int)(val ?? 0);
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_PlayableId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentChallengeObjectDescriptor_PlayableId_Property(IZTypeMap typeMap) : base(typeMap, "PlayableId", "playableId", typeof (System.String), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).PlayableId;
        }
        /// <summary>
        /// PlayableId follows the same rule as ChallengeId, and its value passes through
        /// RequireReference with the member name before assignment.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).PlayableId = ZTypeDescriptor.RequireReference<System.String>(val, "PlayableId");
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_PassingLevel_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Order and the uint members pass their fallback as the fifth base argument, but here it
        /// is null, while the setter falls back to SkillLevel.TotalBeginner for null.
        /// </summary>
        public WebPageDocumentChallengeObjectDescriptor_PassingLevel_Property(IZTypeMap typeMap) : base(typeMap, "PassingLevel", "passingLevel", typeof (global::Veldetro.Core.Skills.Levels.SkillLevel), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).PassingLevel;
        }
        /// <summary>
        /// Passing null stores SkillLevel.TotalBeginner. After the call, a cleared passing level
        /// cannot be told apart from an explicit TotalBeginner.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).PassingLevel = (global::Veldetro.Core.Skills.Levels.SkillLevel)(val ?? global::Veldetro.Core.Skills.Levels.SkillLevel.TotalBeginner);
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_StartingLevel_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// StartingLevel is a nullable SkillLevel with a true final argument, so null is a legal
        /// stored value here, unlike for PassingLevel.
        /// </summary>
        public WebPageDocumentChallengeObjectDescriptor_StartingLevel_Property(IZTypeMap typeMap) : base(typeMap, "StartingLevel", "startingLevel", typeof (System.Nullable<global::Veldetro.Core.Skills.Levels.SkillLevel>), null, new System.Collections.Generic.HashSet<string>(){}, null, true)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).StartingLevel;
        }
        /// <summary>
        /// The as-cast never throws. A boxed SkillLevel is stored, null stays null, and a value of
        /// an unrelated type such as a string is also stored as null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).StartingLevel = val as System.Nullable<global::Veldetro.Core.Skills.Levels.SkillLevel>;
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_MinRewardCoins_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// MinRewardCoins and MaxRewardCoins share the same shape. Nothing in these descriptors
        /// compares the two, so a minimum of 10 with a maximum of 5 is stored unchanged.
        /// </summary>
        public WebPageDocumentChallengeObjectDescriptor_MinRewardCoins_Property(IZTypeMap typeMap) : base(typeMap, "MinRewardCoins", "minRewardCoins", typeof (System.UInt32), 0u, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).MinRewardCoins;
        }
        /// <summary>
        /// Null becomes 0u. The value is unboxed as uint, so a boxed long such as 7L throws
        /// InvalidCastException rather than storing 7.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).MinRewardCoins = (uint)(val ?? 0u);
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_MaxRewardCoins_Property : ZPropertyDescriptor
    {
        public WebPageDocumentChallengeObjectDescriptor_MaxRewardCoins_Property(IZTypeMap typeMap) : base(typeMap, "MaxRewardCoins", "maxRewardCoins", typeof (System.UInt32), 0u, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).MaxRewardCoins;
        }
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).MaxRewardCoins = (uint)(val ?? 0u);
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_MaxAttempts_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// MaxAttempts is a nullable uint with a true final argument, so null is kept as null
        /// rather than replaced by zero.
        /// </summary>
        public WebPageDocumentChallengeObjectDescriptor_MaxAttempts_Property(IZTypeMap typeMap) : base(typeMap, "MaxAttempts", "maxAttempts", typeof (System.Nullable<System.UInt32>), null, new System.Collections.Generic.HashSet<string>(){}, null, true)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).MaxAttempts;
        }
        /// <summary>
        /// A boxed uint is stored as is. Null, or a value of any other type, becomes null without
        /// an exception, so passing a boxed 5L clears the member instead of setting it to 5.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).MaxAttempts = val as System.Nullable<System.UInt32>;
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// FlagVal uses the same uint handling as the coin members: the base gets 0u as its
        /// default, and the setter maps null to 0u.
        /// </summary>
        public WebPageDocumentChallengeObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof (System.UInt32), 0u, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).FlagVal;
        }
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).FlagVal = (uint)(val ?? 0u);
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public WebPageDocumentChallengeObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof (System.String), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            // These three flags recur on Uuid, EventProperties, EventTags, Log and Context. Of
            // these, only Context overrides SetValue, so the other four are read-only through
            // their descriptor classes.
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).Uuid;
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties names Dictionary&lt;string, object&gt; through the imported namespace,
        /// while EventTags spells it out in full; both refer to the same type.
        /// </summary>
        public WebPageDocumentChallengeObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof (Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).EventProperties;
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public WebPageDocumentChallengeObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof (System.Collections.Generic.Dictionary<System.String, System.Object>), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).EventTags;
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WebPageDocumentChallengeObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof (IZLogger), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).Log;
        }
    }
    public class WebPageDocumentChallengeObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageDocumentChallengeObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof (IZContext), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            // Context alone among the five shared members is settable, and its setter requires an
            // IZContext reference through RequireReference.
            this.IsSettable = true;
            this.IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).Context;
        }
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentChallenge ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentChallenge", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
