/*
 * Maps AdminScoreList for the type map with one descriptor per member, each reading its value from
 * an instance reached by casting and, where allowed, writing it back. The object descriptor's
 * constructor creates each property descriptor with the same type map and loads them in listed
 * order. Entries, TotalMatching, NextCursor and SearchKind are settable and visible. Uuid,
 * EventProperties, EventTags and Log are read only, ignored on input and output, and inherited.
 * Context is hidden and inherited but settable. Every accessor throws NullReferenceException when
 * handed an object that is not an AdminScoreList.
 */
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System.Collections.Generic;
using System;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
    public class AdminScoreListObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Registers the output name AdminScoreList and the input name AdminScoreListInput, and
        /// binds AdminScoreList as the runtime type that every property descriptor below casts to.
        /// </summary>
        public AdminScoreListObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AdminScoreList", "AdminScoreListInput", typeof(AdminScoreList), false, false, 0)
        {
            this.LoadProperty(new AdminScoreListObjectDescriptor_Entries_Property(typeMap));
            this.LoadProperty(new AdminScoreListObjectDescriptor_TotalMatching_Property(typeMap));
            this.LoadProperty(new AdminScoreListObjectDescriptor_NextCursor_Property(typeMap));
            this.LoadProperty(new AdminScoreListObjectDescriptor_SearchKind_Property(typeMap));
            this.LoadProperty(new AdminScoreListObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new AdminScoreListObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new AdminScoreListObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new AdminScoreListObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new AdminScoreListObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class AdminScoreListObjectDescriptor_Entries_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Declares List&lt;AdminScoreRow&gt; with no default value and a name set holding one null
        /// entry, which sets it apart from the empty sets passed by every other descriptor in this
        /// file.
        /// </summary>
        public AdminScoreListObjectDescriptor_Entries_Property(IZTypeMap typeMap) : base(typeMap, "Entries", "entries", typeof(List<AdminScoreRow>), null, new HashSet<string>() { null }, (IApiAuthorize)(null), false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            return obj.Entries;
        }

        public override void SetValue(object o, object val)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            // The incoming value goes through RequireReference under the name Entries and then
            // replaces the whole list; no rows are merged into the old one.
            obj.Entries = RequireReference<List<AdminScoreRow>>(val, "Entries");
        }
    }

    public class AdminScoreListObjectDescriptor_TotalMatching_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Default 0 and an empty name set. The final argument is false here but true for
        /// NextCursor and SearchKind.
        /// </summary>
        public AdminScoreListObjectDescriptor_TotalMatching_Property(IZTypeMap typeMap) : base(typeMap, "TotalMatching", "totalMatching", typeof(int), 0, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            return obj.TotalMatching;
        }

        public override void SetValue(object o, object val)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            // Null becomes 0, so clearing the field resets the count: null gives 0 and a boxed 42
            // gives 42. The cast unboxes, so only a boxed int passes; a boxed long or a string
            // throws InvalidCastException.
            obj.TotalMatching = (int)(val ?? 0);
        }
    }

    public class AdminScoreListObjectDescriptor_NextCursor_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike Entries, this string is not routed through RequireReference. The descriptor
        /// passes true as its final argument, as SearchKind does.
        /// </summary>
        public AdminScoreListObjectDescriptor_NextCursor_Property(IZTypeMap typeMap) : base(typeMap, "NextCursor", "nextCursor", typeof(string), null, new HashSet<string>(), (IApiAuthorize)(null), true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            return obj.NextCursor;
        }

        public override void SetValue(object o, object val)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            // The as cast turns null and any non-string, such as a boxed int, into null instead of
            // throwing, so a value of the wrong type clears the cursor.
            obj.NextCursor = val as string;
        }
    }

    public class AdminScoreListObjectDescriptor_SearchKind_Property : ZPropertyDescriptor
    {
        public AdminScoreListObjectDescriptor_SearchKind_Property(IZTypeMap typeMap) : base(typeMap, "SearchKind", "searchKind", typeof(string), null, new HashSet<string>(), (IApiAuthorize)(null), true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            return obj.SearchKind;
        }

        public override void SetValue(object o, object val)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            // Same rule as NextCursor: any value that is not a string stores null.
            obj.SearchKind = val as string;
        }
    }

    public class AdminScoreListObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Hidden from input and output and marked inherited. There is no SetValue override and
        /// IsSettable is left unset, so this descriptor only reads.
        /// </summary>
        public AdminScoreListObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            return obj.Uuid;
        }
    }

    public class AdminScoreListObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties and EventTags share one shape: Dictionary&lt;string, object&gt;, no
        /// default, hidden, inherited, and readable only.
        /// </summary>
        public AdminScoreListObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            return obj.EventProperties;
        }
    }

    public class AdminScoreListObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public AdminScoreListObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            return obj.EventTags;
        }
    }

    public class AdminScoreListObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Log is described as IZLogger and, like Uuid, is exposed for reading only.
        /// </summary>
        public AdminScoreListObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            return obj.Log;
        }
    }

    public class AdminScoreListObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the one hidden member that is also settable, so it can be assigned through
        /// the descriptor while staying out of the mapped input and output.
        /// </summary>
        public AdminScoreListObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), (IApiAuthorize)(null), false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            return obj.Context;
        }

        public override void SetValue(object o, object val)
        {
            AdminScoreList obj = (o as AdminScoreList) ?? throw new NullReferenceException($"{o.GetType()} is not a AdminScoreList");
            // The value is passed to RequireReference under the name Context before it replaces
            // the list's context.
            obj.Context = RequireReference<IZContext>(val, "Context");
        }
    }
}
