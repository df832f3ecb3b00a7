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
    // Repeats what AdminGrowthDashboardObjectDescriptor.cs declares in full; that copy is built.
#if DUPLICATE
    /// <summary>
    /// Describes the AdminGrowthDashboard type to the API type map. Every property it registers is
    /// hidden from both input and output, so no dashboard field is sent or read through the API.
    /// </summary>
    public class AdminGrowthDashboardObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The three trailing arguments to the base constructor are passed as false, false and 0
        /// for every descriptor in these files.
        /// </summary>
        public AdminGrowthDashboardObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "AdminGrowthDashboard", "AdminGrowthDashboardInput",
                  typeof(Veldetro.Core.Analytics.AdminGrowthDashboard), false, false, 0)
        {
            // Properties are registered in this order; the same four inherited members close the
            // property list of every descriptor here.
            LoadProperty(new AdminGrowthDashboardObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new AdminGrowthDashboardObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new AdminGrowthDashboardObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new AdminGrowthDashboardObjectDescriptor_Context_Property(typeMap));
        }
    }
#endif
}


namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes EventProperties read-only; there is no SetValue override, so it is never written
    /// through this descriptor.
    /// </summary>
    public class AdminGrowthDashboardObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public AdminGrowthDashboardObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dict),
                  default(Dict), new HashSet<string>(), default(IApiAuthorize), false)
        {
            // Input, output and inherited flags are all set, matching the other three inherited
            // members.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// A null o throws a NullReferenceException from o.GetType() while the message is built,
        /// not the one carrying the message. An object of another type throws with "is not a
        /// AdminGrowthDashboard".
        /// </summary>
        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthDashboard)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthDashboard")).EventProperties;
    }

    public class AdminGrowthDashboardObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public AdminGrowthDashboardObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dict),
                  default(Dict), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthDashboard)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthDashboard")).EventTags;
    }

    public class AdminGrowthDashboardObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public AdminGrowthDashboardObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger),
                  default(IZLogger), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthDashboard)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthDashboard")).Log;
    }

    /// <summary>
    /// Context is the only dashboard member marked settable, even though it is hidden from both
    /// input and output.
    /// </summary>
    public class AdminGrowthDashboardObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public AdminGrowthDashboardObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext),
                  default(IZContext), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminGrowthDashboard)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthDashboard")).Context;


        /// <summary>
        /// RequireReference enforces the IZContext type on the incoming value before it is
        /// assigned.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminGrowthDashboard)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminGrowthDashboard"))
                        .Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
    }
}
