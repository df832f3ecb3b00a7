/*
 * Property descriptors that expose an AdminSocialPost's members to the IZ type map by name, one
 * class per member. Each passes the base its member name, the camel-case form of that name and the
 * CLR type. Each reads the member after casting the incoming object with as, and throws
 * NullReferenceException naming the actual type when the cast fails. Cursor and Context also take
 * writes. Uuid, EventProperties, EventTags and Log have only a getter and are flagged inherited
 * and ignored for input and output.
 */
#pragma warning disable 1591
#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 168
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Cursor is the only member here not flagged inherited or ignored, so it is the one plain
    /// field these descriptors both read and write; every instance gets its own new, empty HashSet
    /// for the base.
    /// </summary>
    public class AdminSocialPostObjectDescriptor_Cursor_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSocialPostObjectDescriptor_Cursor_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Cursor", "cursor", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            // A wrong type fails the as cast: a string passed in throws with the text
            // "System.String is not a AdminSocialPost". A null o also throws
            // NullReferenceException, from the GetType call made while the message is built.
            return ((o as global::Veldetro.Core.Analytics.AdminSocialPost) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSocialPost"))).Cursor;
        }

        /// <summary>
        /// The value is handed to ZTypeDescriptor.RequireReference with the name "Cursor" before
        /// assignment, so any null or type check on val happens in that helper rather than in this
        /// class.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Analytics.AdminSocialPost) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSocialPost"))).Cursor = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Cursor");
        }
    }

    /// <summary>
    /// Read-only here: there is no SetValue override and IsSettable stays unset, the same shape as
    /// EventProperties, EventTags and Log below.
    /// </summary>
    public class AdminSocialPostObjectDescriptor_Uuid_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSocialPostObjectDescriptor_Uuid_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Analytics.AdminSocialPost) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSocialPost"))).Uuid;
        }
    }

    /// <summary>
    /// Declared to the type map as Dictionary&lt;string, object&gt;; the getter returns whatever
    /// the post's EventProperties member yields, as object.
    /// </summary>
    public class AdminSocialPostObjectDescriptor_EventProperties_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSocialPostObjectDescriptor_EventProperties_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(global::System.Collections.Generic.Dictionary<string, object>), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Analytics.AdminSocialPost) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSocialPost"))).EventProperties;
        }
    }

    /// <summary>
    /// Same shape as EventProperties, with the camel-case name "eventTags".
    /// </summary>
    public class AdminSocialPostObjectDescriptor_EventTags_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSocialPostObjectDescriptor_EventTags_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(global::System.Collections.Generic.Dictionary<string, object>), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Analytics.AdminSocialPost) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSocialPost"))).EventTags;
        }
    }

    /// <summary>
    /// Typed as IZLogger; only a getter is provided.
    /// </summary>
    public class AdminSocialPostObjectDescriptor_Log_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSocialPostObjectDescriptor_Log_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(global::IZ.Core.Observability.Logging.IZLogger), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Analytics.AdminSocialPost) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSocialPost"))).Log;
        }
    }

    /// <summary>
    /// Context is the one member in this file that is inherited and ignored for input and output
    /// yet still settable.
    /// </summary>
    public class AdminSocialPostObjectDescriptor_Context_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSocialPostObjectDescriptor_Context_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(global::IZ.Core.Contexts.IZContext), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Analytics.AdminSocialPost) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSocialPost"))).Context;
        }

        /// <summary>
        /// Mirrors the Cursor setter, but RequireReference is asked for an IZContext and labelled
        /// "Context".
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Analytics.AdminSocialPost) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSocialPost"))).Context = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

}

#pragma warning restore 1591
#pragma warning restore 618
#pragma warning restore 612
#pragma warning restore 414
#pragma warning restore 168
