/*
 * Describes AdminSupportTicket to the IZ type map. An object descriptor registers the members, and
 * one property descriptor per member reads and writes them on a ticket instance. The constructor
 * hands the base the type name, the input-type name "AdminSupportTicketInput" and the CLR type,
 * then loads twenty-nine property descriptors in a fixed order. The five inherited members come
 * last. Every getter and setter first casts the incoming object to AdminSupportTicket and throws
 * NullReferenceException naming the actual type if that fails. Setters convert the incoming value
 * in one of three ways. Required strings go through RequireReference. Optional strings use as
 * string. Bools and DateTime fall back to their default on null and otherwise unbox.
 */
#pragma warning disable 1591
#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 168
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Passes false, false and default after the CLR type, the same arguments as AdminSupportLog's
    /// descriptor.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor : global::IZ.Core.Api.Types.ZObjectDescriptor {
        public AdminSupportTicketObjectDescriptor(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AdminSupportTicket", "AdminSupportTicketInput", typeof(global::Veldetro.Core.Help.AdminSupportTicket), false, false, default) {
            // Twenty-nine LoadProperty calls, each creating a fresh property descriptor on the
            // same typeMap. Adding a member needs a property class and a call here.
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_Email_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_Message_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_ClientId_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_InstallId_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_TestTraffic_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_EmailSent_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_UserAgent_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_Platform_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_AppVersion_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_BuildSha_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_Os_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_DeviceModel_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_AudioDevices_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_MidiDevices_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_LogFiles_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_InstallName_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_InstallOs_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_InstallModel_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_InstallVersion_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_InstallScreen_Property(typeMap));
            // The inherited Uuid, EventProperties, EventTags, Log and Context follow the ticket's
            // own fields, as in the other object descriptors.
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new global::Veldetro.Core.Types.Objects.AdminSupportTicketObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// String identifier member that can be read and written. Its last base argument is false, like
    /// every member whose setter uses RequireReference.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_Id_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_Id_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            // A wrong object, for example an AdminSupportLog, throws with
            // "Veldetro.Core.Help.AdminSupportLog is not a AdminSupportTicket". A null o throws
            // NullReferenceException from the GetType call itself.
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Id;
        }

        /// <summary>
        /// The value goes through RequireReference labelled "Id"; any null or type check on it
        /// happens in that helper.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Id = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    /// <summary>
    /// DateTime member that can be read and written. Unlike the bool members, it passes the untyped
    /// default to the base.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_CreatedAt_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_CreatedAt_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(global::System.DateTime), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            // The DateTime is returned boxed as object.
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).CreatedAt;
        }

        /// <summary>
        /// Splitting the cast into as and is gives the same outcome as the ?? pattern used
        /// elsewhere.
        /// </summary>
        public override void SetValue(object o, object val) {
            var ticket = o as global::Veldetro.Core.Help.AdminSupportTicket;
            // Any non-ticket, null included, throws here before any assignment, so ticket is never
            // null below.
            if (!(o is global::Veldetro.Core.Help.AdminSupportTicket))
            {
                throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"));
            }
            
            // A null val stores default(DateTime), which is DateTime.MinValue. Only a boxed
            // DateTime unboxes; a date string or a DateTimeOffset is not converted and throws
            // InvalidCastException.
            ticket.CreatedAt = (global::System.DateTime)(val ?? default(global::System.DateTime));
        }
    }

    /// <summary>
    /// Required-style string handled like Id, under "Name" and "name".
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_Name_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_Name_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Name", "name", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Name;
        }

        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Name = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Name");
        }
    }

    /// <summary>
    /// Handled like Name; nothing here checks the address format.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_Email_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_Email_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Email", "email", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Email;
        }

        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Email = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Email");
        }
    }

    /// <summary>
    /// Free-text string written through RequireReference labelled "Message".
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_Message_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_Message_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Message", "message", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Message;
        }

        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Message = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Message");
        }
    }

    /// <summary>
    /// The last base argument is true here and for ClientId, InstallId, UserAgent, Platform and
    /// AppVersion, exactly the members whose setters use as string instead of RequireReference.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_UserId_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_UserId_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).UserId;
        }

        /// <summary>
        /// The as cast stores null for a null val and also for any non-string. A boxed int 42 is
        /// stored as null rather than throwing.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).UserId = val as string;
        }
    }

    /// <summary>
    /// Same optional-string shape as UserId, under "ClientId" and "clientId".
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_ClientId_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_ClientId_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ClientId", "clientId", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).ClientId;
        }

        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).ClientId = val as string;
        }
    }

    /// <summary>
    /// Same optional-string shape as UserId, under "InstallId" and "installId".
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_InstallId_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_InstallId_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstallId", "installId", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).InstallId;
        }

        /// <summary>
        /// A non-string val is stored as null rather than rejected.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).InstallId = val as string;
        }
    }

    /// <summary>
    /// Bool member; the base gets default(bool), which is false.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_TestTraffic_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_TestTraffic_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TestTraffic", "testTraffic", typeof(bool), default(bool), new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).TestTraffic;
        }

        /// <summary>
        /// A null val stores false. A non-bool, such as an int 1, throws InvalidCastException when
        /// unboxed.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).TestTraffic = (bool)((val) ?? default(bool));
        }
    }

    /// <summary>
    /// Bool member handled exactly like TestTraffic.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_EmailSent_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_EmailSent_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EmailSent", "emailSent", typeof(bool), default(bool), new global::System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).EmailSent;
        }

        /// <summary>
        /// Same conversion as TestTraffic: null becomes false and any non-bool throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).EmailSent = (bool)((val) ?? default(bool));
        }
    }

    /// <summary>
    /// Optional string: last base argument true, setter using as string.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_UserAgent_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_UserAgent_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserAgent", "userAgent", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).UserAgent;
        }

        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).UserAgent = val as string;
        }
    }

    /// <summary>
    /// Optional string handled like UserAgent.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_Platform_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_Platform_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Platform", "platform", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Platform;
        }

        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).Platform = val as string;
        }
    }

    /// <summary>
    /// Optional string handled like UserAgent, under "AppVersion" and "appVersion".
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_AppVersion_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor {
        public AdminSupportTicketObjectDescriptor_AppVersion_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AppVersion", "appVersion", typeof(string), default, new global::System.Collections.Generic.HashSet<string>(), default, true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).AppVersion;
        }

        /// <summary>
        /// As with the other optional strings, both null and a wrong-typed value such as a boxed
        /// Version object end up storing null.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as global::Veldetro.Core.Help.AdminSupportTicket) ?? throw new global::System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "AdminSupportTicket"))).AppVersion = val as string;
        }
    }

}

#pragma warning restore 1591
#pragma warning restore 618
#pragma warning restore 612
#pragma warning restore 414
#pragma warning restore 168
