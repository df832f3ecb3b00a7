/*
 * Describes each property of WebPagePublishedSummary as a ZPropertyDescriptor subclass, so the
 * type map can read and write its fields by name without knowing the concrete type. Each
 * descriptor passes the base constructor a C# name, a camelCase selection name, the CLR type, a
 * default and a nullability flag, then sets flags that decide its role. GetValue and SetValue take
 * the target as object and cast it with as. A null or wrong target therefore ends in a
 * NullReferenceException. Seven descriptors are settable data fields. Uuid, EventProperties,
 * EventTags and Log are read-only and hidden from input and output, and Context is hidden but
 * settable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the nullable string RevisionId; the other data-field descriptors in this file
    /// follow the same shape with a different CLR type.
    /// </summary>
    public class WebPagePublishedSummaryObjectDescriptor_RevisionId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The name matches the C# property and the selection name is its camelCase form. The
        /// selection set is empty, the default is null and isNullable is true, so a missing
        /// revision id is allowed.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_RevisionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "RevisionId", selectionName: "revisionId", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            // Marks the property as writable, which is what makes the SetValue override below
            // reachable through the descriptor.
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            // With a null o the as-cast gives null and o.GetType() inside the message throws
            // first, so both a null target and a target of another type surface as
            // NullReferenceException.
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            return obj.RevisionId;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // A plain as-cast: null stays null, and a value that is not a string is stored as null
            // instead of raising an error.
            obj.RevisionId = val as String;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_PublishedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as Nullable&lt;DateTime&gt; with isNullable true, so "no publish time" is a legal
        /// value.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_PublishedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "PublishedAt", selectionName: "publishedAt", type: typeof(System.Nullable<System.DateTime>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // Boxing a Nullable<DateTime> yields null when it has no value, and otherwise a boxed
            // DateTime, so callers never see a boxed Nullable.
            return obj.PublishedAt;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // Only a boxed DateTime or null is accepted; a date passed as a string, for example,
            // fails the as-cast and clears the field to null.
            obj.PublishedAt = val as System.Nullable<System.DateTime>;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_FirstCrawledAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same shape as PublishedAt: a nullable timestamp, settable, with a null default.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_FirstCrawledAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "FirstCrawledAt", selectionName: "firstCrawledAt", type: typeof(System.Nullable<System.DateTime>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            return obj.FirstCrawledAt;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // The as-cast rules match PublishedAt: anything other than a boxed DateTime becomes
            // null.
            obj.FirstCrawledAt = val as System.Nullable<System.DateTime>;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_Impressions28d_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A nullable Int32 count. The type here must match the C# property, because SetValue casts
        /// to exactly Nullable&lt;Int32&gt;.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_Impressions28d_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Impressions28d", selectionName: "impressions28d", type: typeof(System.Nullable<System.Int32>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            return obj.Impressions28d;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // The as-cast needs a boxed Int32. A boxed long 5 or a boxed double 5.0 yields null
            // here, not 5, so numeric input has to be converted to int before it reaches this
            // setter.
            obj.Impressions28d = val as System.Nullable<System.Int32>;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_Clicks28d_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same nullable Int32 shape as Impressions28d.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_Clicks28d_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Clicks28d", selectionName: "clicks28d", type: typeof(System.Nullable<System.Int32>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            return obj.Clicks28d;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // As with Impressions28d, only a boxed Int32 survives the cast; any other numeric type
            // clears the field.
            obj.Clicks28d = val as System.Nullable<System.Int32>;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_Position28d_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A nullable Double, unlike the two Int32 counters beside it.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_Position28d_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Position28d", selectionName: "position28d", type: typeof(System.Nullable<System.Double>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            return obj.Position28d;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // A boxed double 3.5 is stored as 3.5, but a boxed int 3 fails the as-cast to
            // Nullable<Double> and is stored as null.
            obj.Position28d = val as System.Nullable<System.Double>;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_SamplesComplete_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The only value-type field here that is not nullable: isNullable is false and the default
        /// passed to the base is false.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_SamplesComplete_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "SamplesComplete", selectionName: "samplesComplete", type: typeof  (System.Boolean), defaultValue: false, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsSettable = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // Returns a boxed bool, never null.
            return obj.SamplesComplete;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // A null val is coalesced to false before unboxing, so clearing the field means false.
            // Any non-bool value, such as the string "true", throws InvalidCastException at the
            // unbox.
            obj.SamplesComplete = (bool)(val ?? false);
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Hidden from input and output and marked inherited. There is no SetValue override and
        /// IsSettable is not set, so the descriptor only reads.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Uuid", selectionName: "uuid", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // Reading still works for hidden properties, so code holding the descriptor can fetch
            // the id even though it is never input or output.
            return obj.Uuid;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same hidden, inherited, read-only pattern as Uuid, typed as a string-to-object
        /// dictionary.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "EventProperties", selectionName: "eventProperties", type: typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            return obj.EventProperties;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same as EventProperties, for the EventTags dictionary.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "EventTags", selectionName: "eventTags", type: typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            return obj.EventTags;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Exposes the object's IZLogger under the same hidden, inherited, read-only pattern.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Log", selectionName: "log", type: typeof(IZ.Core.Observability.Logging.IZLogger), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            return obj.Log;
        }
    }

    public class WebPagePublishedSummaryObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The only hidden descriptor in this file that is also settable, so the context can be
        /// assigned through the descriptor while staying out of input and output.
        /// </summary>
        public WebPagePublishedSummaryObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, name: "Context", selectionName: "context", type: typeof(IZ.Core.Contexts.IZContext), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;

        }

        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            return obj.Context;
        }

        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.WebPages.Editing.WebPagePublishedSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPagePublishedSummary", o.GetType()));
            // Unlike the nullable data fields, the value goes through
            // ZTypeDescriptor.RequireReference with the name "Context" instead of a plain as-cast,
            // and the result is assigned as returned.
            obj.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

}
