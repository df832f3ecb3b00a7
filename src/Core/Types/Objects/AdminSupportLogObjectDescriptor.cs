/*
 * Describes AdminSupportLog to the IZ type map. An object descriptor registers the members, and
 * one property descriptor per member reads and writes them on an instance. The object descriptor's
 * constructor passes the base the type name, the input-type name "AdminSupportLogInput" and the
 * CLR type, then calls LoadProperty once per member: the four own fields first, then the five
 * flagged inherited. Each property descriptor casts the incoming object with as and throws
 * NullReferenceException naming the actual type when the cast fails. In this file setters exist
 * only for members marked IsSettable.
 */
#pragma warning disable 1591
#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 168
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Each new descriptor builds nine new property descriptors, all bound to the same typeMap.
    /// Adding a member needs both a property class below and a LoadProperty call here.
    /// </summary>
    public class AdminSupportLogObjectDescriptor : global::IZ.Core.Api.Types.ZObjectDescriptor {
        public AdminSupportLogObjectDescriptor(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AdminSupportLog", "AdminSupportLogInput", typeof(global::Veldetro.Core.Help.AdminSupportLog), false, false, default) {
            // FileName, LineCount, Truncated and Text are loaded before the inherited Uuid,
            // EventProperties, EventTags, Log and Context.
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportLogObjectDescriptor_FileName_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportLogObjectDescriptor_LineCount_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportLogObjectDescriptor_Truncated_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportLogObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportLogObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportLogObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportLogObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportLogObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportLogObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// String member that can be read and written, with the camel-case name "fileName".
    /// </summary>
    public class AdminSupportLogObjectDescriptor_FileName_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportLogObjectDescriptor_FileName_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FileName", "fileName", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            // Passing anything but an AdminSupportLog, for example an AdminSupportTicket, throws
            // with text like "Veldetro.Core.Help.AdminSupportTicket is not a AdminSupportLog".
            return ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).FileName;
        }

        /// <summary>
        /// The new value goes through RequireReference labelled "FileName", so any null or type
        /// check on val is done there.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).FileName = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "FileName");
        }
    }

    /// <summary>
    /// Int member; the base gets default(int), which is 0, where the reference-typed members pass
    /// the untyped default.
    /// </summary>
    public class AdminSupportLogObjectDescriptor_LineCount_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportLogObjectDescriptor_LineCount_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LineCount", "lineCount", typeof(int), default(int), new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).LineCount;
        }

        /// <summary>
        /// A null val becomes 0 through the ?? fallback. Any other value is unboxed directly to
        /// int, so a boxed long such as 5L or a string "5" throws InvalidCastException instead of
        /// converting.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).LineCount = (int)((val) ?? default(int));
        }
    }

    /// <summary>
    /// Bool member, with default(bool), which is false, passed to the base.
    /// </summary>
    public class AdminSupportLogObjectDescriptor_Truncated_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportLogObjectDescriptor_Truncated_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Truncated", "truncated", typeof(bool), default(bool), new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).Truncated;
        }

        /// <summary>
        /// A null val stores false. Unboxing needs an actual bool, so a boxed string "true" or an
        /// int 1 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).Truncated = (bool)((val) ?? default(bool));
        }
    }

    /// <summary>
    /// String member handled exactly like FileName, under the names "Text" and "text".
    /// </summary>
    public class AdminSupportLogObjectDescriptor_Text_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportLogObjectDescriptor_Text_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Text", "text", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).Text;
        }

        /// <summary>
        /// RequireReference is labelled "Text", so any message it produces names this member.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).Text = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Text");
        }
    }

    /// <summary>
    /// Read-only and flagged inherited and ignored for input and output; there is no SetValue
    /// override.
    /// </summary>
    public class AdminSupportLogObjectDescriptor_Uuid_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportLogObjectDescriptor_Uuid_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).Uuid;
        }
    }

    /// <summary>
    /// Exposes the log's EventProperties as Dictionary&lt;string, object&gt;, read-only here.
    /// </summary>
    public class AdminSupportLogObjectDescriptor_EventProperties_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportLogObjectDescriptor_EventProperties_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(global::System.Collections.Generic.Dictionary<string, object>), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).EventProperties;
        }
    }

    /// <summary>
    /// Same shape as EventProperties, with the camel-case name "eventTags".
    /// </summary>
    public class AdminSupportLogObjectDescriptor_EventTags_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportLogObjectDescriptor_EventTags_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(global::System.Collections.Generic.Dictionary<string, object>), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).EventTags;
        }
    }

    /// <summary>
    /// Typed as IZLogger; there is only a getter.
    /// </summary>
    public class AdminSupportLogObjectDescriptor_Log_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportLogObjectDescriptor_Log_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(global::IZ.Core.Observability.Logging.IZLogger), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).Log;
        }
    }

    /// <summary>
    /// The only inherited, ignored member in this file that also sets IsSettable and overrides
    /// SetValue.
    /// </summary>
    public class AdminSupportLogObjectDescriptor_Context_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportLogObjectDescriptor_Context_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(global::IZ.Core.Contexts.IZContext), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).Context;
        }

        /// <summary>
        /// The value passes through RequireReference for IZContext before it replaces the log's
        /// Context.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportLog) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportLog"))).Context = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

}

#pragma warning restore 1591
#pragma warning restore 618
#pragma warning restore 612
#pragma warning restore 414
#pragma warning restore 168
