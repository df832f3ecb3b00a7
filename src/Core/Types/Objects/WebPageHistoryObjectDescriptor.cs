/*
 * Describes WebPageHistory, plus three members of WebPageHistoryEntry, as named properties behind
 * ZPropertyDescriptor. Each descriptor gives its base a Pascal-case name, a camel-case name, a CLR
 * type and a default value. It then overrides GetValue, and SetValue when settable, by casting the
 * target to the one concrete type it serves. WebPageHistoryObjectDescriptor creates one instance
 * of each WebPageHistory descriptor with its own type map and registers it through LoadProperty.
 * Entries, TotalPublications and TotalRevisions are settable data members, while Uuid,
 * EventProperties, EventTags, Log and Context are flagged as ignored for input and output and as
 * inherited, with only Context writable.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Serves a WebPageHistoryEntry rather than a WebPageHistory, so its getter casts to the entry
    /// type. The EventTags descriptor that WebPageHistoryObjectDescriptor loads is the separate
    /// WebPageHistoryObjectDescriptor_EventTags_Property further down.
    /// </summary>
    public class WebPageHistoryEntryObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Passes a null default, an empty string set, null and false to the base, then sets the
        /// ignored and inherited flags. IsSettable is not set and no SetValue override is defined,
        /// so this descriptor only provides a getter.
        /// </summary>
        public WebPageHistoryEntryObjectDescriptor_EventTags_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "EventTags",
            "eventTags",
            typeof(System.Collections.Generic.Dictionary<string, object>),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        /// <summary>
        /// The `as` cast yields null for an object of any other type, and the throw expression then
        /// raises NullReferenceException naming the runtime type. For example, a WebPageHistory
        /// target gives "Veldetro.Core.WebPages.Editing.WebPageHistory is not a
        /// WebPageHistoryEntry". A null target never reaches that message, because o.GetType()
        /// inside string.Format throws its own NullReferenceException first.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistoryEntry",
                        o.GetType()
                    )
                )
            ).EventTags;
        }
    }

    /// <summary>
    /// Same read-only, ignored and inherited shape as the entry's EventTags descriptor, but typed
    /// as IZ.Core.Observability.Logging.IZLogger with a null default.
    /// </summary>
    public class WebPageHistoryEntryObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_Log_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Log",
            "log",
            typeof(IZ.Core.Observability.Logging.IZLogger),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        /// <summary>
        /// Returns the entry's Log member as object after the same type check. A mismatched target
        /// therefore fails with the "is not a WebPageHistoryEntry" message rather than an
        /// InvalidCastException.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistoryEntry",
                        o.GetType()
                    )
                )
            ).Log;
        }
    }

    /// <summary>
    /// Of the three entry descriptors, this one alone also sets IsSettable and overrides SetValue.
    /// A context can therefore be assigned through it while it stays ignored for input and output.
    /// </summary>
    public class WebPageHistoryEntryObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_Context_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Context",
            "context",
            typeof(IZ.Core.Contexts.IZContext),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistoryEntry",
                        o.GetType()
                    )
                )
            ).Context;
        }

        /// <summary>
        /// The target expression is evaluated before the right-hand side, so a wrong target throws
        /// before ZTypeDescriptor.RequireReference sees val. Otherwise val is passed with the name
        /// "Context" and the result is assigned.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistoryEntry",
                        o.GetType()
                    )
                )
            ).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }

    }

    /// <summary>
    /// Registers WebPageHistory under the name "WebPageHistory", with "WebPageHistoryInput" as the
    /// second name, two false flags and a zero byte, then loads eight property descriptors in its
    /// constructor.
    /// </summary>
    public class WebPageHistoryObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Every descriptor is built with the typeMap given here, and the LoadProperty calls run in
        /// the written order. The data members Entries, TotalPublications and TotalRevisions come
        /// first, then Uuid and the event, log and context members.
        /// </summary>
        public WebPageHistoryObjectDescriptor(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "WebPageHistory",
            "WebPageHistoryInput",
            typeof(Veldetro.Core.WebPages.Editing.WebPageHistory),
            false,
            false,
            (byte) 0
        )
        {

            LoadProperty(new WebPageHistoryObjectDescriptor_Entries_Property(typeMap));
            LoadProperty(new WebPageHistoryObjectDescriptor_TotalPublications_Property(typeMap));
            LoadProperty(new WebPageHistoryObjectDescriptor_TotalRevisions_Property(typeMap));
            LoadProperty(new WebPageHistoryObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageHistoryObjectDescriptor_EventProperties_Property(typeMap));
            // Loads the WebPageHistory version of EventTags, defined below, not the
            // WebPageHistoryEntry descriptor with the same property name defined earlier.
            LoadProperty(new WebPageHistoryObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageHistoryObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageHistoryObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// The string set given to the base holds one null element, while every other descriptor in
    /// this group passes an empty set. Entries is settable and carries none of the ignored or
    /// inherited flags.
    /// </summary>
    public class WebPageHistoryObjectDescriptor_Entries_Property : ZPropertyDescriptor
    {
        public WebPageHistoryObjectDescriptor_Entries_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Entries",
            "entries",
            typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.Editing.WebPageHistoryEntry>),
            null,
            new System.Collections.Generic.HashSet<string>
            {
                null
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// Reads Entries after checking that the target is a WebPageHistory. The list is returned
        /// typed as object, so callers must cast it back to List&lt;WebPageHistoryEntry&gt;.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).Entries;
        }

        /// <summary>
        /// Passes val to ZTypeDescriptor.RequireReference, typed as List&lt;WebPageHistoryEntry&gt;
        /// with the name "Entries", and stores its result.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).Entries = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.Editing.WebPageHistoryEntry>>(val, "Entries");
        }

    }

    /// <summary>
    /// The default is the int literal 0, matching typeof(System.Int32), so the default value and
    /// the values the setter unboxes share one boxed type.
    /// </summary>
    public class WebPageHistoryObjectDescriptor_TotalPublications_Property : ZPropertyDescriptor
    {
        public WebPageHistoryObjectDescriptor_TotalPublications_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "TotalPublications",
            "totalPublications",
            typeof(System.Int32),
            0,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).TotalPublications;
        }

        /// <summary>
        /// A null val becomes 0 through `??`. Any other value must be a boxed int, since unboxing
        /// needs the exact type: a boxed 3 stores 3, while a boxed 3L or 3.0 throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).TotalPublications = (int)(val ?? 0);
        }

    }

    /// <summary>
    /// Mirrors TotalPublications: an Int32 with default 0, settable, and not flagged as ignored or
    /// inherited.
    /// </summary>
    public class WebPageHistoryObjectDescriptor_TotalRevisions_Property : ZPropertyDescriptor
    {
        public WebPageHistoryObjectDescriptor_TotalRevisions_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "TotalRevisions",
            "totalRevisions",
            typeof(System.Int32),
            0,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).TotalRevisions;
        }

        /// <summary>
        /// Same conversion as TotalPublications: null stores 0 and only a boxed int is accepted. A
        /// count held as a long, such as 12L, must be converted to int by the caller first.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).TotalRevisions = (int)(val ?? 0);
        }

    }

    /// <summary>
    /// Uuid is a string with a null default, flagged as ignored for input and output and as
    /// inherited. It has no setter here, so it can be read through this descriptor but not
    /// assigned.
    /// </summary>
    public class WebPageHistoryObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public WebPageHistoryObjectDescriptor_Uuid_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Uuid",
            "uuid",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).Uuid;
        }
    }

    /// <summary>
    /// EventProperties follows the Uuid pattern with a Dictionary&lt;string, object&gt; type: no
    /// setter, ignored, inherited, null default.
    /// </summary>
    public class WebPageHistoryObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public WebPageHistoryObjectDescriptor_EventProperties_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "EventProperties",
            "eventProperties",
            typeof(System.Collections.Generic.Dictionary<string, object>),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).EventProperties;
        }
    }

    /// <summary>
    /// Differs from the WebPageHistoryEntry EventTags descriptor defined earlier only in the cast
    /// target and the type named in the error message.
    /// </summary>
    public class WebPageHistoryObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public WebPageHistoryObjectDescriptor_EventTags_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "EventTags",
            "eventTags",
            typeof(System.Collections.Generic.Dictionary<string, object>),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).EventTags;
        }
    }

    /// <summary>
    /// History-side Log descriptor: read-only, ignored and inherited, typed as IZLogger, and loaded
    /// second to last by WebPageHistoryObjectDescriptor.
    /// </summary>
    public class WebPageHistoryObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WebPageHistoryObjectDescriptor_Log_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Log",
            "log",
            typeof(IZ.Core.Observability.Logging.IZLogger),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).Log;
        }
    }

    /// <summary>
    /// Context is the only WebPageHistory member that is both flagged as ignored and inherited and
    /// also settable, which is why it alone in that group overrides SetValue.
    /// </summary>
    public class WebPageHistoryObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageHistoryObjectDescriptor_Context_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Context",
            "context",
            typeof(IZ.Core.Contexts.IZContext),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).Context;
        }

        /// <summary>
        /// Casts the target to WebPageHistory first, then assigns the result of
        /// RequireReference&lt;IZContext&gt; for val under the name "Context".
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.Editing.WebPageHistory)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageHistory",
                        o.GetType()
                    )
                )
            ).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }

    }

}
