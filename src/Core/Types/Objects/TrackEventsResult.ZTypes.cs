/*
 * Describes Veldetro.Core.Analytics.TrackEventsResult to the IZ type map under the names
 * TrackEventsResult and TrackEventsResultInput. The object descriptor's constructor registers
 * thirteen property descriptors with LoadProperty. Each one reads its member by casting the target
 * to TrackEventsResult and throws NullReferenceException naming the runtime type when the cast
 * fails. Settable members convert the untyped value by kind: int and bool fields unbox with a 0 or
 * false fallback for null; Refusal, Permission and MigratedVisitorId use as-casts that turn
 * mismatches into null; and Receipts goes through RequireReference. Uuid, EventProperties and
 * EventTags are inherited, ignored in both directions and read-only.
 */
namespace Veldetro.Core.Types.Objects
{
    #region TrackEventsResult Descriptors
    
    public class TrackEventsResultObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Of the thirteen registered descriptors, the first eight cover result-specific members
        /// and the last five the members shared by name with TrackEventReceipt and SynthUpload.
        /// </summary>
        public TrackEventsResultObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TrackEventsResult", "TrackEventsResultInput", typeof(Veldetro.Core.Analytics.TrackEventsResult), false, false, 0x0) {
            LoadProperty(new TrackEventsResultObjectDescriptor_Stored_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_Throttled_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_Retryable_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_RetryAfterSeconds_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_Refusal_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_Receipts_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_Permission_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_MigratedVisitorId_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new TrackEventsResultObjectDescriptor_Context_Property(typeMap));
        }
    }
    
    public class TrackEventsResultObjectDescriptor_Stored_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Stored and RetryAfterSeconds pass 0 as the base default value, and Throttled and
        /// Retryable pass false. These match the values their setters use when val is null.
        /// </summary>
        public TrackEventsResultObjectDescriptor_Stored_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Stored", "stored", typeof(int), 0, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Stored;
        }
        /// <summary>
        /// (int)(val??0) unboxes, so null gives 0 and a boxed int 5 gives 5. A boxed long 5L or the
        /// string "5" throws InvalidCastException, because unboxing needs the exact value type.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Stored = (int)(val??0);
        }
    }
    
    public class TrackEventsResultObjectDescriptor_Throttled_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Throttled and Retryable are independent bools. Nothing in these descriptors ties either
        /// one to RetryAfterSeconds or Refusal.
        /// </summary>
        public TrackEventsResultObjectDescriptor_Throttled_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Throttled", "throttled", typeof(bool), false, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Throttled;
        }
        /// <summary>
        /// A null val becomes false. A boxed bool is unboxed as is, and any other boxed type throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Throttled = (bool)(val??false);
        }
    }
    
    public class TrackEventsResultObjectDescriptor_Retryable_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public TrackEventsResultObjectDescriptor_Retryable_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Retryable", "retryable", typeof(bool), false, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Retryable;
        }
        /// <summary>
        /// Same conversion as Throttled: null stores false, so a caller that omits the value cannot
        /// tell it apart from an explicit false.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Retryable = (bool)(val??false);
        }
    }
    
    public class TrackEventsResultObjectDescriptor_RetryAfterSeconds_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public TrackEventsResultObjectDescriptor_RetryAfterSeconds_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "RetryAfterSeconds", "retryAfterSeconds", typeof(int), 0, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).RetryAfterSeconds;
        }
        /// <summary>
        /// No range check is made. Zero and negative values are stored exactly as given, for
        /// example -1 stays -1, and a null val stores 0.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).RetryAfterSeconds = (int)(val??0);
        }
    }
    
    public class TrackEventsResultObjectDescriptor_Refusal_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Refusal is the string member of the result that passes true as the last base argument,
        /// alongside Permission and MigratedVisitorId.
        /// </summary>
        public TrackEventsResultObjectDescriptor_Refusal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Refusal", "refusal", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Refusal;
        }
        /// <summary>
        /// A non-string val, such as a boxed int, silently becomes null instead of raising an
        /// error.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Refusal = val as string;
        }
    }
    
    public class TrackEventsResultObjectDescriptor_Receipts_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The declared type is List&lt;TrackEventReceipt&gt;, whose elements are described by
        /// TrackEventReceiptObjectDescriptor. The tag set holds a single null entry, as
        /// Permission's does.
        /// </summary>
        public TrackEventsResultObjectDescriptor_Receipts_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Receipts", "receipts", typeof(System.Collections.Generic.List<Veldetro.Core.Analytics.TrackEventReceipt>), default, new System.Collections.Generic.HashSet<string>{default}, default, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Receipts;
        }
        /// <summary>
        /// The list goes through RequireReference with no null fallback. The descriptor stores the
        /// reference the helper returns and does not copy the list itself.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Receipts = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Analytics.TrackEventReceipt>>(val, "Receipts");
        }
    }
    
    public class TrackEventsResultObjectDescriptor_Permission_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Permission is typed TrackingControlReceipt, passes true as the last base argument and
        /// has a tag set holding a single null entry.
        /// </summary>
        public TrackEventsResultObjectDescriptor_Permission_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Permission", "permission", typeof(Veldetro.Core.Analytics.TrackingControlReceipt), default, new System.Collections.Generic.HashSet<string>{default}, default, true) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Permission;
        }
        /// <summary>
        /// The as-cast stores null for null and for any object that is not a
        /// TrackingControlReceipt. A wrong-typed value is therefore dropped without error.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Permission = val as Veldetro.Core.Analytics.TrackingControlReceipt;
        }
    }
    
    public class TrackEventsResultObjectDescriptor_MigratedVisitorId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// MigratedVisitorId is the only member in this document that is input-ignored but not
        /// output-ignored, and it stays settable. It is also not marked inherited.
        /// </summary>
        public TrackEventsResultObjectDescriptor_MigratedVisitorId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MigratedVisitorId", "migratedVisitorId", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true) {
            IsInputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).MigratedVisitorId;
        }
        /// <summary>
        /// As with Refusal, a non-string val is stored as null rather than rejected.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).MigratedVisitorId = val as string;
        }
    }
    
    public class TrackEventsResultObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid, EventProperties and EventTags have the same flags here as on TrackEventReceipt and
        /// SynthUpload: both ignore flags, inherited, no SetValue.
        /// </summary>
        public TrackEventsResultObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).Uuid;
        }
    }
    
    public class TrackEventsResultObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public TrackEventsResultObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            // GetValue hands back the EventProperties value unchanged. This descriptor does no
            // conversion or copying of the dictionary.
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).EventProperties;
        }
    }
    
    public class TrackEventsResultObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public TrackEventsResultObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            // EventTags is read the same way as EventProperties: cast the target, then return the
            // member as is.
            return (o as Veldetro.Core.Analytics.TrackEventsResult ?? throw new System.NullReferenceException($"{o.GetType()} is not a TrackEventsResult")).EventTags;
        }
    }
    #endregion
}
