/*
 * Describes IZ.Core.Auth.Installation to the IZ type system under the names Installation and
 * InstallationInput. The object descriptor's constructor builds one property descriptor per member
 * with the shared type map and registers each through LoadProperty. Each property descriptor below
 * then reads or writes its member on an instance passed as object, and throws
 * NullReferenceException for any other type. Setters follow the member's type. TimeZone and
 * Language use an as cast, the other strings go through ZTypeDescriptor.RequireReference, and
 * value types unbox val after replacing null with a default such as 0 or Unknown.
 */
#nullable enable
using System.Collections.Generic;
using System;
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Observability.Analytics;

// ReSharper disable PartialTypeWithSinglePart

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Same descriptor scheme as the InstallAttribution descriptor, applied to the authentication
    /// library's Installation type with the same two trailing false arguments.
    /// </summary>
    public class InstallationObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Properties are registered in the listed order with the shared typeMap. The closing five,
        /// Uuid through Context, are the same member names the InstallAttribution descriptor
        /// registers last.
        /// </summary>
        public InstallationObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "Installation", "InstallationInput", typeof (global::IZ.Core.Auth.Installation), false, false)
        {
            this.LoadProperty(new InstallationObjectDescriptor_ClientId_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_TimeZone_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Language_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Name_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Os_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_OsFamily_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Model_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Processor_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_DeviceType_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_LaunchNumber_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_AnalyticsTrafficStatus_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_ProcessorCount_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Memory_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_GraphicsName_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_GraphicsType_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_GraphicsMemory_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_ScreenWidth_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_ScreenHeight_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_ScreenDpi_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Version_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_SemVer_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new InstallationObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Required string: the final base argument is false and the setter uses RequireReference. Of
    /// the string properties shown here, only TimeZone and Language pass true and use an as cast.
    /// </summary>
    public class InstallationObjectDescriptor_ClientId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_ClientId_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ClientId", "clientId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        /// <summary>
        /// A null o or an object of another type ends in NullReferenceException; for an
        /// InstallAttribution, the message ends in " is not a Installation".
        /// </summary>
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).ClientId;
        
        /// <summary>
        /// Passes val and the label "ClientId" to ZTypeDescriptor.RequireReference&lt;string&gt;
        /// rather than storing it directly.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).ClientId = ZTypeDescriptor.RequireReference<string>(val, "ClientId");
    }

    /// <summary>
    /// Optional string: the final base argument is true, and SetValue stores val as string.
    /// </summary>
    public class InstallationObjectDescriptor_TimeZone_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_TimeZone_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TimeZone", "timeZone", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).TimeZone;
        
        /// <summary>
        /// A null val or any non-string, such as a boxed int 60, leaves TimeZone null instead of
        /// failing.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).TimeZone =  val as string;
    }

    /// <summary>
    /// Optional string with the same true flag and as-cast setter as TimeZone.
    /// </summary>
    public class InstallationObjectDescriptor_Language_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_Language_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Language", "language", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Language;
        
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Language =  val as string;
    }

    /// <summary>
    /// Required string; the false final argument goes with the RequireReference setter.
    /// </summary>
    public class InstallationObjectDescriptor_Name_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_Name_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Name", "name", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Name;
        
        /// <summary>
        /// The label "Name" passed to RequireReference matches the property name given to the base
        /// constructor.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Name = ZTypeDescriptor.RequireReference<string>(val, "Name");
    }

    /// <summary>
    /// Required string, set through RequireReference like Name.
    /// </summary>
    public class InstallationObjectDescriptor_Os_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_Os_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Os", "os", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Os;
        
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Os = ZTypeDescriptor.RequireReference<string>(val, "Os");
    }

    /// <summary>
    /// Required string, set through RequireReference with the label "OsFamily".
    /// </summary>
    public class InstallationObjectDescriptor_OsFamily_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_OsFamily_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "OsFamily", "osFamily", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).OsFamily;
        
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).OsFamily = ZTypeDescriptor.RequireReference<string>(val, "OsFamily");
    }

    /// <summary>
    /// Required string, set through RequireReference with the label "Model".
    /// </summary>
    public class InstallationObjectDescriptor_Model_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_Model_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Model", "model", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Model;
        
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Model = ZTypeDescriptor.RequireReference<string>(val, "Model");
    }

    /// <summary>
    /// Required string, set through RequireReference with the label "Processor".
    /// </summary>
    public class InstallationObjectDescriptor_Processor_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_Processor_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Processor", "processor", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Processor;
        
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Processor = ZTypeDescriptor.RequireReference<string>(val, "Processor");
    }

    /// <summary>
    /// Enum member whose registered default is null, not an enum value. SetValue swaps a null val
    /// for DeviceType.Unknown before unboxing, so clearing it yields Unknown. A boxed string in val
    /// throws InvalidCastException.
    /// </summary>
    public class InstallationObjectDescriptor_DeviceType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_DeviceType_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DeviceType", "deviceType", typeof (global::IZ.Core.Auth.DeviceType), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        // ReSharper disable once InconsistentNaming
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).DeviceType;
        
        // ReSharper disable once InconsistentNaming
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).DeviceType =  (IZ.Core.Auth.DeviceType)(val ?? global::IZ.Core.Auth.DeviceType.Unknown);
    }

    /// <summary>
    /// Unsigned counter whose registered default is a boxed 0U, matching the uint the setter
    /// unboxes.
    /// </summary>
    public class InstallationObjectDescriptor_LaunchNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_LaunchNumber_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LaunchNumber", "launchNumber", typeof (uint), (object) 0U, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        /// <summary>
        /// The uint is boxed on every read, so compare results with Equals rather than reference
        /// equality.
        /// </summary>
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).LaunchNumber;
        
        /// <summary>
        /// Unboxing needs the exact type: null becomes 0U and a boxed 7U becomes 7, but a boxed
        /// long 7L throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).LaunchNumber =  (uint)(val ?? (object) 0U);
    }

    /// <summary>
    /// Among the properties shown in this file, the only one carrying both ignore flags; it is
    /// still settable. Like DeviceType, it is an enum with a null registered default.
    /// </summary>
    public class InstallationObjectDescriptor_AnalyticsTrafficStatus_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_AnalyticsTrafficStatus_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AnalyticsTrafficStatus", "analyticsTrafficStatus", typeof (global::IZ.Core.Observability.Analytics.AnalyticsTrafficStatus), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).AnalyticsTrafficStatus;
        
        /// <summary>
        /// A null val becomes AnalyticsTrafficStatus.Unknown; any other value must unbox as this
        /// enum or the cast throws.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).AnalyticsTrafficStatus = (IZ.Core.Observability.Analytics.AnalyticsTrafficStatus)(val ?? global::IZ.Core.Observability.Analytics.AnalyticsTrafficStatus.Unknown);
    }

    /// <summary>
    /// Int member with a boxed 0 default; the int properties here all share this default and setter
    /// shape.
    /// </summary>
    public class InstallationObjectDescriptor_ProcessorCount_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_ProcessorCount_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ProcessorCount", "processorCount", typeof (int), (object) 0, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).ProcessorCount;
        
        /// <summary>
        /// (object) 0 is a boxed int, matching the int unbox. A null val stores 0 and a boxed 4
        /// stores 4, but a boxed 4L or 4.0 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).ProcessorCount =  (int)(val ?? (object) 0);
    }

    /// <summary>
    /// Int member with a boxed 0 default and the same null-to-0 setter as ProcessorCount.
    /// </summary>
    public class InstallationObjectDescriptor_Memory_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_Memory_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Memory", "memory", typeof (int), (object) 0, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Memory;
        
        /// <summary>
        /// Null stores 0; the value is stored as given, with no range check in this setter.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).Memory =  (int)(val ?? (object) 0);
    }

    /// <summary>
    /// Required string, set through RequireReference with the label "GraphicsName".
    /// </summary>
    public class InstallationObjectDescriptor_GraphicsName_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_GraphicsName_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GraphicsName", "graphicsName", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).GraphicsName;
        
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).GraphicsName = ZTypeDescriptor.RequireReference<string>(val, "GraphicsName");
    }

    /// <summary>
    /// Required string, set through RequireReference with the label "GraphicsType".
    /// </summary>
    public class InstallationObjectDescriptor_GraphicsType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_GraphicsType_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GraphicsType", "graphicsType", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).GraphicsType;
        
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).GraphicsType = ZTypeDescriptor.RequireReference<string>(val, "GraphicsType");
    }

    /// <summary>
    /// Int member with a boxed 0 default, handled like Memory.
    /// </summary>
    public class InstallationObjectDescriptor_GraphicsMemory_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_GraphicsMemory_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GraphicsMemory", "graphicsMemory", typeof (int), (object) 0, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).GraphicsMemory;
        
        /// <summary>
        /// Null stores 0; a boxed int is stored unchanged, and any other boxed numeric type throws
        /// on the unbox.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).GraphicsMemory =  (int)(val ?? (object) 0);
    }

    /// <summary>
    /// Int member with a boxed 0 default, following the same pattern as the other int properties.
    /// </summary>
    public class InstallationObjectDescriptor_ScreenWidth_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_ScreenWidth_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScreenWidth", "screenWidth", typeof (int), (object) 0, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).ScreenWidth;
        
        /// <summary>
        /// Null stores 0 and a boxed 1920 stores 1920; negative ints pass through unchanged because
        /// nothing here bounds the width.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a {"Installation"}")).ScreenWidth =  (int)(val ?? (object) 0);
    }
}
