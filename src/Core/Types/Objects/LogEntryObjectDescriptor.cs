/*
 * Describes LogEntry to the type map through fifteen property descriptors, each reading one member
 * of a LogEntry and eleven of them also writing it. Every accessor first checks that the target is
 * a LogEntry. If it is not, the accessor throws NullReferenceException naming the actual type, and
 * a null target throws too, because o.GetType() runs on it. LogEntryObjectDescriptor creates one
 * instance of each property descriptor with the same typeMap and loads them in a fixed order. Ten
 * data members are settable. The four members Uuid, EventProperties, EventTags and Log are flagged
 * input-ignored, output-ignored and inherited and have no setter. Context carries those same three
 * flags but is settable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// ClientId is a settable string with null as its fifth base argument and false as its last.
    /// Its setter routes the value through RequireReference&lt;string&gt; with the name ClientId
    /// instead of assigning it directly, the same pattern FileName, Level, Message and Properties
    /// use.
    /// </summary>
    public class LogEntryObjectDescriptor_ClientId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Every property descriptor in this file passes a new empty HashSet as its sixth base
        /// argument, so none of them differ in that set.
        /// </summary>
        public LogEntryObjectDescriptor_ClientId_Property(IZTypeMap typeMap) : base(typeMap, "ClientId", "clientId", typeof(string), null, new HashSet<string?>(), null, false)
        {
            // Ten data members set this flag and override SetValue. The four inherited members
            // without it (Uuid, EventProperties, EventTags, Log) have no SetValue override at all.
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).ClientId;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).ClientId = RequireReference<string>(val, "ClientId");
        }
    }

    /// <summary>
    /// FileName has the same shape as ClientId: a settable string whose setter sends the value
    /// through RequireReference&lt;string&gt; with the name FileName.
    /// </summary>
    public class LogEntryObjectDescriptor_FileName_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_FileName_Property(IZTypeMap typeMap) : base(typeMap, "FileName", "fileName", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).FileName;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).FileName = RequireReference<string>(val, "FileName");
        }
    }

    /// <summary>
    /// LineNumber is an int with 0 as its fifth base argument. SetValue unboxes val ?? 0, so null
    /// stores 0 and a boxed int such as 12 stores 12. A boxed value of another numeric type, such
    /// as a long 12, throws InvalidCastException, because unboxing needs the exact type.
    /// </summary>
    public class LogEntryObjectDescriptor_LineNumber_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The 0 passed here is the same value SetValue falls back to when val is null.
        /// </summary>
        public LogEntryObjectDescriptor_LineNumber_Property(IZTypeMap typeMap) : base(typeMap, "LineNumber", "lineNumber", typeof(int), 0, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).LineNumber;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).LineNumber = (int)(val ?? 0);
        }
    }

    /// <summary>
    /// UserId breaks from the required-string pattern: its last base argument is true, and its
    /// setter stores val as string. A null value, or a value that is not a string such as a boxed
    /// int, therefore leaves UserId null rather than going through RequireReference.
    /// </summary>
    public class LogEntryObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string?>(), null, true)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).UserId;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).UserId = val as string;
        }
    }

    /// <summary>
    /// Level is held as a plain string, not an enum. The setter passes any text to
    /// RequireReference&lt;string&gt; and does not check what the text says.
    /// </summary>
    public class LogEntryObjectDescriptor_Level_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_Level_Property(IZTypeMap typeMap) : base(typeMap, "Level", "level", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Level;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Level = RequireReference<string>(val, "Level");
        }
    }

    /// <summary>
    /// Message follows the ClientId pattern: settable, false as the last base argument, and the
    /// value passed through RequireReference&lt;string&gt; with the name Message.
    /// </summary>
    public class LogEntryObjectDescriptor_Message_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_Message_Property(IZTypeMap typeMap) : base(typeMap, "Message", "message", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Message;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Message = RequireReference<string>(val, "Message");
        }
    }

    /// <summary>
    /// Exception is stored as a string, not as an exception object, and follows the UserId pattern.
    /// Its last base argument is true, and its setter uses val as string, so a non-string value is
    /// stored as null.
    /// </summary>
    public class LogEntryObjectDescriptor_Exception_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_Exception_Property(IZTypeMap typeMap) : base(typeMap, "Exception", "exception", typeof(string), null, new HashSet<string?>(), null, true)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Exception;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Exception = val as string;
        }
    }

    /// <summary>
    /// Properties is a single string. It is separate from the EventProperties member below, which
    /// is typed Dictionary&lt;string, object?&gt; and has no setter.
    /// </summary>
    public class LogEntryObjectDescriptor_Properties_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_Properties_Property(IZTypeMap typeMap) : base(typeMap, "Properties", "properties", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Properties;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Properties = RequireReference<string>(val, "Properties");
        }
    }

    /// <summary>
    /// ByteSize is an unsigned 64-bit count with 0ul as its fifth base argument. SetValue unboxes
    /// val ?? 0ul, so null stores 0 and a boxed ulong stores its value. A boxed int such as 5
    /// throws InvalidCastException, since unboxing to UInt64 does not convert from Int32.
    /// </summary>
    public class LogEntryObjectDescriptor_ByteSize_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_ByteSize_Property(IZTypeMap typeMap) : base(typeMap, "ByteSize", "byteSize", typeof(System.UInt64), 0ul, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).ByteSize;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).ByteSize = (System.UInt64)(val ?? 0ul);
        }
    }

    /// <summary>
    /// LoggedAt passes null as its fifth base argument even though DateTime is a value type. Unlike
    /// LineNumber and ByteSize, the declared value and the setter fallback therefore differ:
    /// SetValue turns null into default(DateTime), which equals DateTime.MinValue.
    /// </summary>
    public class LogEntryObjectDescriptor_LoggedAt_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_LoggedAt_Property(IZTypeMap typeMap) : base(typeMap, "LoggedAt", "loggedAt", typeof(System.DateTime), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).LoggedAt;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).LoggedAt = (System.DateTime)(val ?? default(System.DateTime));
        }
    }

    /// <summary>
    /// Uuid, EventProperties, EventTags and Log share one pattern: both ignore flags, IsInherited,
    /// and only a GetValue override. This descriptor can read them but never assign them.
    /// </summary>
    public class LogEntryObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Uuid;
    }

    /// <summary>
    /// EventProperties is typed Dictionary&lt;string, object?&gt; and, like Uuid, can only be read
    /// through this descriptor.
    /// </summary>
    public class LogEntryObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object?>), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).EventProperties;
    }

    /// <summary>
    /// EventTags has the same type and flags as EventProperties. The only difference is that its
    /// GetValue is declared to return object rather than object?.
    /// </summary>
    public class LogEntryObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object?>), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).EventTags;
    }

    /// <summary>
    /// Log is typed IZLogger and carries the same three flags as Uuid, with no setter.
    /// </summary>
    public class LogEntryObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Log;
    }

    /// <summary>
    /// Context is the one inherited member here that is also settable. It keeps both ignore flags
    /// but overrides SetValue, passing the value through RequireReference&lt;IZContext&gt; with the
    /// name Context.
    /// </summary>
    public class LogEntryObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public LogEntryObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Context;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LogEntry v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LogEntry")).Context = RequireReference<IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers LogEntry under the two names LogEntry and LogEntryInput, with false, false and 0
    /// as the remaining base arguments, and then loads one descriptor per member.
    /// </summary>
    public class LogEntryObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Each property descriptor is created here with the same typeMap this constructor
        /// receives, giving fifteen new descriptor instances per LogEntryObjectDescriptor.
        /// </summary>
        public LogEntryObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "LogEntry", "LogEntryInput", typeof(IZ.Core.Observability.Logging.LogEntry), false, false, 0)
        {
            // The ten settable data members load first, in the order listed, before the inherited
            // group.
            LoadProperty(new LogEntryObjectDescriptor_ClientId_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_FileName_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_LineNumber_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_Level_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_Message_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_Exception_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_Properties_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_ByteSize_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_LoggedAt_Property(typeMap));
            // The inherited group starts here: Uuid, EventProperties, EventTags, Log and Context.
            // The LoginArgs and LyricSpan descriptors close with these five in the same order.
            LoadProperty(new LogEntryObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new LogEntryObjectDescriptor_Context_Property(typeMap));
        }
    }
}
