/*
 * Maps the AdminGrowthHeadline analytics object into the API type map. The constructor builds one
 * property descriptor per member and registers it. Each property class pairs a public name and a
 * camelCase wire name with a getter, and for writable members a setter, that casts the untyped
 * object to AdminGrowthHeadline. The four text members are settable and assign through
 * ZTypeDescriptor.RequireReference. Uuid and the event, log and context members are flagged as
 * ignored for input and output. The constructor's IZTypeMap is passed unchanged to every property
 * it registers.
 */
using Dict = System.Collections.Generic.Dictionary<string, object>;
using IZContext = IZ.Core.Contexts.IZContext;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;


namespace Veldetro.Core.Types.Objects
{
    public class AdminGrowthHeadlineObjectDescriptor : ZObjectDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "AdminGrowthHeadline", "AdminGrowthHeadlineInput",
                  typeof(Veldetro.Core.Analytics.AdminGrowthHeadline), false, false, 0)
        {
            // Registration follows these calls in order: the four settable text members come first
            // and the five input- and output-ignored, inherited members last. A member class that
            // is not listed here is not registered by this descriptor.
            LoadProperty(new AdminGrowthHeadlineObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new AdminGrowthHeadlineObjectDescriptor_Value_Property(typeMap));
            LoadProperty(new AdminGrowthHeadlineObjectDescriptor_Sample_Property(typeMap));
            LoadProperty(new AdminGrowthHeadlineObjectDescriptor_Comparison_Property(typeMap));
            LoadProperty(new AdminGrowthHeadlineObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new AdminGrowthHeadlineObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new AdminGrowthHeadlineObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new AdminGrowthHeadlineObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new AdminGrowthHeadlineObjectDescriptor_Context_Property(typeMap));
        }
    }
}


namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Built with default(string), an empty name set, a null IApiAuthorize and a final false.
    /// Value, Sample and Comparison are built with the same arguments.
    /// </summary>
    public class AdminGrowthHeadlineObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor_Title_Property(IZTypeMap typeMap)
            : base(typeMap, "Title", "title", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            // Only IsSettable is set, so Title is not flagged as ignored for input or output,
            // unlike Uuid and the members after it.
            IsSettable = true;
        }

        /// <summary>
        /// The as-cast gives null both for a null o and for another type. Then o.GetType() in the
        /// message throws for a null o, so either case surfaces as NullReferenceException. For
        /// example, an AdminOutreachSite produces "Veldetro.Core.Analytics.AdminOutreachSite is not
        /// a AdminGrowthHeadline".
        /// </summary>
        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline")).Title;


        /// <summary>
        /// C# evaluates the cast receiver before the right-hand side, so a wrong target object
        /// throws before RequireReference ever sees val.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline"))
                        .Title = ZTypeDescriptor.RequireReference<string>(val, "Title");
    }

    public class AdminGrowthHeadlineObjectDescriptor_Value_Property : ZPropertyDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor_Value_Property(IZTypeMap typeMap)
            : base(typeMap, "Value", "value", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// Reads the same way as Title; only the accessed member differs.
        /// </summary>
        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline")).Value;


        /// <summary>
        /// The label "Value" has to match this member. A setter copied from another property that
        /// keeps the old string passes the wrong name to RequireReference.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline"))
                        .Value = ZTypeDescriptor.RequireReference<string>(val, "Value");
    }

    public class AdminGrowthHeadlineObjectDescriptor_Sample_Property : ZPropertyDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor_Sample_Property(IZTypeMap typeMap)
            : base(typeMap, "Sample", "sample", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline")).Sample;


        /// <summary>
        /// Receiver first, then RequireReference&lt;string&gt;(val, "Sample"), the same order as
        /// Title.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline"))
                        .Sample = ZTypeDescriptor.RequireReference<string>(val, "Sample");
    }

    public class AdminGrowthHeadlineObjectDescriptor_Comparison_Property : ZPropertyDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor_Comparison_Property(IZTypeMap typeMap)
            : base(typeMap, "Comparison", "comparison", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline")).Comparison;


        /// <summary>
        /// Comparison is assigned through the same helper and ordering as the other three text
        /// members.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline"))
                        .Comparison = ZTypeDescriptor.RequireReference<string>(val, "Comparison");
    }

    /// <summary>
    /// Uuid is ignored for input and output, marked inherited, and is not made settable. It has no
    /// SetValue override here, so this descriptor only reads it.
    /// </summary>
    public class AdminGrowthHeadlineObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline")).Uuid;
    }

    /// <summary>
    /// EventProperties is a string-keyed object dictionary, flagged exactly like Uuid and likewise
    /// given no setter.
    /// </summary>
    public class AdminGrowthHeadlineObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dict),
                  default(Dict), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline")).EventProperties;
    }

    /// <summary>
    /// EventTags uses the same dictionary type and flags as EventProperties.
    /// </summary>
    public class AdminGrowthHeadlineObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dict),
                  default(Dict), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline")).EventTags;
    }

    /// <summary>
    /// Log is typed as IZLogger with a null default. It is ignored for input and output and has no
    /// setter.
    /// </summary>
    public class AdminGrowthHeadlineObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger),
                  default(IZLogger), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline")).Log;
    }

    /// <summary>
    /// Among the five ignored, inherited members, Context is the only one marked settable and the
    /// only one with a SetValue override. Code can therefore assign it through the descriptor even
    /// though it is flagged out of input and output.
    /// </summary>
    public class AdminGrowthHeadlineObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public AdminGrowthHeadlineObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext),
                  default(IZContext), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline")).Context;


        /// <summary>
        /// As with the text members, the headline cast runs first and only then does
        /// RequireReference&lt;IZContext&gt; receive val.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminGrowthHeadline)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthHeadline"))
                        .Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
    }
}
