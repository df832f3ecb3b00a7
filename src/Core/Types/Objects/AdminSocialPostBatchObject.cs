/*
 * Maps AdminSocialPostBatch for the type map with one descriptor per member; each reads its value,
 * and settable members also write it, on an instance reached by casting. The constructor builds
 * the descriptors with the shared type map and loads them in listed order. Board, Decided and
 * Approved are visible and settable. Uuid, EventProperties, EventTags and Log are hidden,
 * inherited and read only. Context is hidden and inherited but settable. Any accessor given an
 * object that is not an AdminSocialPostBatch throws NullReferenceException naming its runtime
 * type.
 */
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System.Collections.Generic;
using System;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class AdminSocialPostBatchObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Registers the output name AdminSocialPostBatch and the input name
        /// AdminSocialPostBatchInput, passing the same false, false, 0 as the score list and row
        /// descriptors.
        /// </summary>
        public AdminSocialPostBatchObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AdminSocialPostBatch", "AdminSocialPostBatchInput", typeof(AdminSocialPostBatch), false, false, 0)
        {
            this.LoadProperty(new AdminSocialPostBatchObjectDescriptor_Board_Property(typeMap));
            this.LoadProperty(new AdminSocialPostBatchObjectDescriptor_Decided_Property(typeMap));
            this.LoadProperty(new AdminSocialPostBatchObjectDescriptor_Approved_Property(typeMap));
            this.LoadProperty(new AdminSocialPostBatchObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new AdminSocialPostBatchObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new AdminSocialPostBatchObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new AdminSocialPostBatchObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new AdminSocialPostBatchObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class AdminSocialPostBatchObjectDescriptor_Board_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Board is a string with no default and an empty name set. All three visible members here
        /// pass false as the final argument.
        /// </summary>
        public AdminSocialPostBatchObjectDescriptor_Board_Property(IZTypeMap typeMap) : base(typeMap, "Board", "board", typeof(string), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            return obj.Board;
        }

        public override void SetValue(object o, object val)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            // Unlike NextCursor on the score list, this string goes through RequireReference under
            // the name Board instead of an as cast.
            obj.Board = RequireReference<string>(val, "Board");
        }
    }

    public class AdminSocialPostBatchObjectDescriptor_Decided_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Decided is an int that defaults to 0.
        /// </summary>
        public AdminSocialPostBatchObjectDescriptor_Decided_Property(IZTypeMap typeMap) : base(typeMap, "Decided", "decided", typeof(int), 0, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            return obj.Decided;
        }

        public override void SetValue(object o, object val)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            // Null becomes 0: null gives 0 and a boxed 7 gives 7. The cast unboxes, so a boxed
            // long or a string throws InvalidCastException rather than converting.
            obj.Decided = (int)(val ?? 0);
        }
    }

    public class AdminSocialPostBatchObjectDescriptor_Approved_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Approved is a bool that defaults to false.
        /// </summary>
        public AdminSocialPostBatchObjectDescriptor_Approved_Property(IZTypeMap typeMap) : base(typeMap, "Approved", "approved", typeof(bool), false, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            return obj.Approved;
        }

        public override void SetValue(object o, object val)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            // Null becomes false and a boxed true stays true. Any non-bool value throws
            // InvalidCastException on unboxing.
            obj.Approved = (bool)(val ?? false);
        }
    }

    public class AdminSocialPostBatchObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid, EventProperties, EventTags and Log are hidden from input and output, inherited,
        /// and readable only, with no SetValue.
        /// </summary>
        public AdminSocialPostBatchObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            return obj.Uuid;
        }
    }

    public class AdminSocialPostBatchObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Both event members are typed Dictionary&lt;string, object&gt; with no default.
        /// </summary>
        public AdminSocialPostBatchObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            return obj.EventProperties;
        }
    }

    public class AdminSocialPostBatchObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public AdminSocialPostBatchObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            return obj.EventTags;
        }
    }

    public class AdminSocialPostBatchObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed IZLogger and can only be read through this descriptor.
        /// </summary>
        public AdminSocialPostBatchObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            return obj.Log;
        }
    }

    public class AdminSocialPostBatchObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context differs from the other hidden members only by IsSettable, which lets the batch's
        /// context be assigned through the descriptor.
        /// </summary>
        public AdminSocialPostBatchObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            return obj.Context;
        }

        public override void SetValue(object o, object val)
        {
            AdminSocialPostBatch obj = (o as AdminSocialPostBatch) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPostBatch");
            // The value passes through RequireReference under the name Context before it replaces
            // the batch's context.
            obj.Context = RequireReference<IZContext>(val, "Context");
        }
    }
}
