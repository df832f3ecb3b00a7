/*
 * Describes Veldetro.Core.Analytics.TrackEventReceipt and TrackEventDisposition to the IZ type
 * map. TrackEventReceiptObjectDescriptor's constructor creates one property descriptor per member
 * and registers each with LoadProperty, under the names TrackEventReceipt and
 * TrackEventReceiptInput. Every property descriptor reads its member by casting the target to
 * TrackEventReceipt and throws NullReferenceException when that cast fails. The four settable
 * result members convert the untyped value in different ways: Disposition and GaStatus fall back
 * to a fixed member on null, Reason uses an as-cast, and ClientEventId goes through
 * RequireReference. The disposition descriptor registers its type without members.
 */
namespace Veldetro.Core.Types.Objects
{
    #region TrackEventReceipt Descriptors
    
    public class TrackEventReceiptObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Nine descriptors are created here, each with the same typeMap. The first four cover the
        /// receipt's own fields, and the last five cover the members that SynthUpload and
        /// TrackEventsResult also declare.
        /// </summary>
        public TrackEventReceiptObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TrackEventReceipt", "TrackEventReceiptInput", typeof(Veldetro.Core.Analytics.TrackEventReceipt), false, false, 0x0) {
            LoadProperty(new TrackEventReceiptObjectDescriptor_ClientEventId_Property(typeMap));
            LoadProperty(new TrackEventReceiptObjectDescriptor_Disposition_Property(typeMap));
            LoadProperty(new TrackEventReceiptObjectDescriptor_GaStatus_Property(typeMap));
            LoadProperty(new TrackEventReceiptObjectDescriptor_Reason_Property(typeMap));
            LoadProperty(new TrackEventReceiptObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new TrackEventReceiptObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new TrackEventReceiptObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new TrackEventReceiptObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new TrackEventReceiptObjectDescriptor_Context_Property(typeMap));
        }
    }
    
    public class TrackEventReceiptObjectDescriptor_ClientEventId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// ClientEventId is settable but, unlike the members from Uuid onward, neither inherited
        /// nor ignored for input or output.
        /// </summary>
        public TrackEventReceiptObjectDescriptor_ClientEventId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ClientEventId", "clientEventId", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).ClientEventId;
        }
        /// <summary>
        /// As with SynthUpload.Id, the value passes through RequireReference&lt;string&gt; with the
        /// property name, so there is no silent null conversion as there is for Reason.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).ClientEventId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ClientEventId");
        }
    }
    
    public class TrackEventReceiptObjectDescriptor_Disposition_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The declared default is default rather than a named member, while SetValue substitutes
        /// Unknown for null. The value the base records and the value the setter produces are
        /// therefore written separately.
        /// </summary>
        public TrackEventReceiptObjectDescriptor_Disposition_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Disposition", "disposition", typeof(Veldetro.Core.Analytics.TrackEventDisposition), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).Disposition;
        }
        /// <summary>
        /// A null val becomes TrackEventDisposition.Unknown before the cast, so clearing the field
        /// stores Unknown instead of throwing. A non-null value the cast cannot handle, such as a
        /// string, throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).Disposition = (Veldetro.Core.Analytics.TrackEventDisposition)(val??Veldetro.Core.Analytics.TrackEventDisposition.Unknown);
        }
    }
    
    public class TrackEventReceiptObjectDescriptor_GaStatus_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// GaStatus is typed UserEventGaStatus, separate from TrackEventDisposition, and it is
        /// settable with no inheritance or ignore flags.
        /// </summary>
        public TrackEventReceiptObjectDescriptor_GaStatus_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GaStatus", "gaStatus", typeof(Veldetro.Core.Analytics.UserEventGaStatus), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).GaStatus;
        }
        /// <summary>
        /// Here the null fallback is UserEventGaStatus.None, not Unknown. Setting both status
        /// fields to null therefore gives Disposition Unknown and GaStatus None.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).GaStatus = (Veldetro.Core.Analytics.UserEventGaStatus)(val??Veldetro.Core.Analytics.UserEventGaStatus.None);
        }
    }
    
    public class TrackEventReceiptObjectDescriptor_Reason_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Reason passes true as the last base argument, as do KeyId, Refusal, Permission and
        /// MigratedVisitorId. Every other property in this document passes false.
        /// </summary>
        public TrackEventReceiptObjectDescriptor_Reason_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Reason", "reason", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).Reason;
        }
        /// <summary>
        /// val as string maps null and every non-string value to null without throwing. For
        /// example, a boxed 42 stores null, whereas ClientEventId hands such a value to
        /// RequireReference.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).Reason = val as string;
        }
    }
    
    public class TrackEventReceiptObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// This and the three descriptors after it have no SetValue, so through this type map they
        /// can be read but not assigned. Only Context, at the end, is settable.
        /// </summary>
        public TrackEventReceiptObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).Uuid;
        }
    }
    
    public class TrackEventReceiptObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// GetValue returns the EventProperties value as the receipt exposes it, with no copying or
        /// conversion in this descriptor.
        /// </summary>
        public TrackEventReceiptObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).EventProperties;
        }
    }
    
    public class TrackEventReceiptObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// EventTags mirrors EventProperties: same dictionary type, same flags, read-only.
        /// </summary>
        public TrackEventReceiptObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).EventTags;
        }
    }
    
    public class TrackEventReceiptObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed IZLogger and only readable here. Both ignore flags are set.
        /// </summary>
        public TrackEventReceiptObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).Log;
        }
    }
    
    public class TrackEventReceiptObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the one shared member that is settable while also ignored for input and
        /// output, the same combination as in the SynthUpload descriptor.
        /// </summary>
        public TrackEventReceiptObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).Context;
        }
        /// <summary>
        /// The context object passes through RequireReference&lt;IZContext&gt; with no fallback. A
        /// null or foreign value is left to that helper.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventReceipt ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventReceipt")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
    #endregion
    
    #region TrackEventDisposition Descriptors
    
    public class TrackEventDispositionObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// The second bool is true here and in SynthVisibilityObjectDescriptor, while the two
        /// object descriptors that load properties pass false. No members are loaded.
        /// </summary>
        public TrackEventDispositionObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TrackEventDisposition", "TrackEventDisposition", typeof(Veldetro.Core.Analytics.TrackEventDisposition), false, true, 0x0) {
        }
    }
    #endregion
}
