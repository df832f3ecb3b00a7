/*
 * Maps AdminScoreRow for the type map with one descriptor per member, each reading its value from
 * an instance reached by casting and, where settable, writing it back. The constructor builds the
 * descriptors with the shared type map and loads them in listed order. Score and the two nullable
 * version numbers are visible and settable. HasPendingDraft is hidden and read only but, unlike
 * Uuid, EventProperties, EventTags, Log and Context, not marked inherited. Context is the only
 * hidden member that can be set. Any accessor given something other than an AdminScoreRow throws
 * NullReferenceException.
 */
using IZ.Core.Api.Types;
using IZ.Core.Api;
using MessagePack;
using System.Collections.Generic;
using System;
using Veldetro.Core.Songs.Scores;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    public class AdminScoreRowObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Registers the output name AdminScoreRow and the input name AdminScoreRowInput, with
        /// runtime type AdminScoreRow. The Entries descriptor of AdminScoreList declares a List of
        /// this type.
        /// </summary>
        public AdminScoreRowObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AdminScoreRow", "AdminScoreRowInput", typeof(AdminScoreRow), false, false, 0)
        {
            this.LoadProperty(new AdminScoreRowObjectDescriptor_Score_Property(typeMap));
            this.LoadProperty(new AdminScoreRowObjectDescriptor_ReleasedVersionNumber_Property(typeMap));
            this.LoadProperty(new AdminScoreRowObjectDescriptor_NewestDraftVersionNumber_Property(typeMap));
            this.LoadProperty(new AdminScoreRowObjectDescriptor_HasPendingDraft_Property(typeMap));
            this.LoadProperty(new AdminScoreRowObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new AdminScoreRowObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new AdminScoreRowObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new AdminScoreRowObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new AdminScoreRowObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class AdminScoreRowObjectDescriptor_Score_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Score has no default and a name set holding a single null, like Entries on the list
        /// descriptor, while every other member here passes an empty set.
        /// </summary>
        public AdminScoreRowObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(Score), null, new HashSet<string>() { null }, (IApiAuthorize)(null), false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            return obj.Score;
        }

        public override void SetValue(object o, object val)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            // The score object goes through RequireReference under the name Score before it is
            // stored.
            obj.Score = RequireReference<Score>(val, "Score");
        }
    }

    public class AdminScoreRowObjectDescriptor_ReleasedVersionNumber_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Typed uint? with a null default and true as the final argument, the same as
        /// NewestDraftVersionNumber.
        /// </summary>
        public AdminScoreRowObjectDescriptor_ReleasedVersionNumber_Property(IZTypeMap typeMap) : base(typeMap, "ReleasedVersionNumber", "releasedVersionNumber", typeof(uint?), null, new HashSet<string>(), (IApiAuthorize)(null), true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            return obj.ReleasedVersionNumber;
        }

        public override void SetValue(object o, object val)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            // val as uint? yields the number only for a boxed uint. Null, a boxed int or a string
            // all store null, so a caller passing 3 as an int clears the field rather than setting
            // it to 3.
            obj.ReleasedVersionNumber = val as uint?;
        }
    }

    public class AdminScoreRowObjectDescriptor_NewestDraftVersionNumber_Property : ZPropertyDescriptor
    {
        public AdminScoreRowObjectDescriptor_NewestDraftVersionNumber_Property(IZTypeMap typeMap) : base(typeMap, "NewestDraftVersionNumber", "newestDraftVersionNumber", typeof(uint?), null, new HashSet<string>(), (IApiAuthorize)(null), true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            return obj.NewestDraftVersionNumber;
        }

        public override void SetValue(object o, object val)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            // Same conversion as ReleasedVersionNumber: a boxed uint 5 stores 5, and anything that
            // is not a uint stores null.
            obj.NewestDraftVersionNumber = val as uint?;
        }
    }

    public class AdminScoreRowObjectDescriptor_HasPendingDraft_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Default false. It is hidden on input and output, sets neither IsSettable nor
        /// IsInherited, and has no SetValue, so the descriptor can only read the row's
        /// HasPendingDraft.
        /// </summary>
        public AdminScoreRowObjectDescriptor_HasPendingDraft_Property(IZTypeMap typeMap) : base(typeMap, "HasPendingDraft", "hasPendingDraft", typeof(bool), false, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            return obj.HasPendingDraft;
        }
    }

    public class AdminScoreRowObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public AdminScoreRowObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            // Uuid, EventProperties, EventTags and Log from here on are each hidden, inherited and
            // read only, with no SetValue override.
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            return obj.Uuid;
        }
    }

    public class AdminScoreRowObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Both event dictionaries are typed Dictionary&lt;string, object&gt; with no default.
        /// </summary>
        public AdminScoreRowObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            return obj.EventProperties;
        }
    }

    public class AdminScoreRowObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public AdminScoreRowObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            return obj.EventTags;
        }
    }

    public class AdminScoreRowObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public AdminScoreRowObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            return obj.Log;
        }
    }

    public class AdminScoreRowObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Hidden and inherited like Log, yet settable, so the row's context can be assigned
        /// through the descriptor.
        /// </summary>
        public AdminScoreRowObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            return obj.Context;
        }

        public override void SetValue(object o, object val)
        {
            AdminScoreRow obj = (o as AdminScoreRow) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreRow");
            // Replaces the row's context with the value after passing it through RequireReference
            // under the name Context.
            obj.Context = RequireReference<IZContext>(val, "Context");
        }
    }
}
