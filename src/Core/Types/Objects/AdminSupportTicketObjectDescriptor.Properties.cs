/*
 * Lets callers read and write the members of an AdminSupportTicket by descriptor instead of by
 * compiled property access. There is one ZPropertyDescriptor subclass per member, and each is
 * built from the shared type map with a PascalCase name, a camelCase name and a CLR type. Every
 * accessor first converts the target with `as` and throws NullReferenceException naming the actual
 * type when the target is not an AdminSupportTicket. The string members and LogFiles are settable.
 * Uuid, EventProperties, EventTags and Log are flagged input-ignored, output-ignored and inherited
 * and only read. Context carries those flags plus a setter.
 */
namespace Veldetro.Core.Types.Objects {

    /// <summary>
    /// Describes the optional string BuildSha. Os, DeviceModel, AudioDevices, MidiDevices and the
    /// Install* descriptors below repeat these constructor arguments and accessors exactly, with
    /// only the names changed.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_BuildSha_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        /// <summary>
        /// Each settable string in this file passes true as the last argument and assigns with
        /// `as`. LogFiles, whose setter goes through RequireReference instead, passes false, as do
        /// the getter-only members.
        /// </summary>
        public AdminSupportTicketObjectDescriptor_BuildSha_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BuildSha", "buildSha", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            // Set because this descriptor overrides SetValue. Uuid, EventProperties, EventTags and
            // Log leave it unset and have no SetValue override of their own.
            this.IsSettable = true;
        }

        /// <summary>
        /// Worked cases: a ticket returns its BuildSha, which may be null. A string target throws
        /// NullReferenceException with the message "System.String is not a AdminSupportTicket". A
        /// null target makes o.GetType() throw while that message is being built, so the caller
        /// gets a NullReferenceException without the text.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).BuildSha;
        }

        /// <summary>
        /// `val as string` turns a non-string value such as a boxed 42 into null instead of
        /// throwing. So a value of the wrong type silently clears BuildSha, exactly as a null val
        /// does.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).BuildSha = val as string;
        }

    }

    public class AdminSupportTicketObjectDescriptor_Os_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_Os_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Os", "os", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).Os;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).Os = val as string;
        }

    }

    public class AdminSupportTicketObjectDescriptor_DeviceModel_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_DeviceModel_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DeviceModel", "deviceModel", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).DeviceModel;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).DeviceModel = val as string;
        }

    }

    /// <summary>
    /// AudioDevices is typed as one string, not a list, so the setter needs the text already
    /// joined. A List&lt;string&gt; passed here fails the `as` cast and is stored as null.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_AudioDevices_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_AudioDevices_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AudioDevices", "audioDevices", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).AudioDevices;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).AudioDevices = val as string;
        }

    }

    public class AdminSupportTicketObjectDescriptor_MidiDevices_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_MidiDevices_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MidiDevices", "midiDevices", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).MidiDevices;
        }

        /// <summary>
        /// Same conversion as AudioDevices: a non-string value, including a collection of device
        /// names, becomes null rather than being rejected.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).MidiDevices = val as string;
        }

    }

    /// <summary>
    /// The only list-typed member in this file. Its descriptor passes false as the last constructor
    /// argument, and its setter does not use `as`.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_LogFiles_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_LogFiles_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LogFiles", "logFiles", typeof(System.Collections.Generic.List<string>), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).LogFiles;
        }

        /// <summary>
        /// The raw value and the name "LogFiles" go to ZTypeDescriptor.RequireReference, and its
        /// result is assigned. Because no `as` cast is used, a mismatched value is not quietly
        /// turned into null here.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).LogFiles = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>( val, "LogFiles");
        }

    }

    /// <summary>
    /// InstallName through InstallScreen follow the BuildSha pattern: an optional string, settable,
    /// with `as` conversion on set and a null default.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_InstallName_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_InstallName_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstallName", "installName", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallName;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallName = val as string;
        }

    }

    public class AdminSupportTicketObjectDescriptor_InstallOs_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_InstallOs_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstallOs", "installOs", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallOs;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallOs = val as string;
        }

    }

    public class AdminSupportTicketObjectDescriptor_InstallModel_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_InstallModel_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstallModel", "installModel", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallModel;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallModel = val as string;
        }

    }

    public class AdminSupportTicketObjectDescriptor_InstallVersion_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_InstallVersion_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstallVersion", "installVersion", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallVersion;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallVersion = val as string;
        }

    }

    public class AdminSupportTicketObjectDescriptor_InstallScreen_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_InstallScreen_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstallScreen", "installScreen", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallScreen;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).InstallScreen = val as string;
        }

    }

    /// <summary>
    /// Read-only through this descriptor: IsSettable stays unset and SetValue is not overridden, so
    /// any write reaches only the ZPropertyDescriptor base behaviour.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            // These three flags are set together on Uuid, EventProperties, EventTags, Log and
            // Context, and on none of the ticket-specific string members above.
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).Uuid;
        }

    }

    /// <summary>
    /// Typed as Dictionary&lt;string, object&gt; and getter-only, like EventTags below. GetValue
    /// hands back whatever the ticket's property returns.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).EventProperties;
        }

    }

    public class AdminSupportTicketObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).EventTags;
        }

    }

    /// <summary>
    /// The logger is exposed for reading with the type IZLogger, and there is no setter override.
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).Log;
        }

    }

    /// <summary>
    /// The only member carrying the ignore and inherited flags that is also settable. Its setter,
    /// like the one for LogFiles, goes through RequireReference, here with the name "Context".
    /// </summary>
    public class AdminSupportTicketObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminSupportTicketObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            // IsSettable sits alongside IsInputIgnored, so this descriptor still provides a
            // working SetValue even though the member is flagged input-ignored.
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).Context;
        }

        /// <summary>
        /// Assigns the result of RequireReference&lt;IZContext&gt; rather than an `as` cast, so a
        /// non-context value is not silently stored as null by this code.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Help.AdminSupportTicket ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminSupportTicket")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>( val, "Context");
        }

    }

}
