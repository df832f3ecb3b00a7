/*
 * Exposes each member of GradingOptions as a ZPropertyDescriptor subclass, so code working through
 * IZTypeMap can read or write that member by name on a plain object. Every constructor passes the
 * base class the property name, its camel-case form, its CLR type, a default and an empty string
 * set, then sets flags such as IsSettable, IsObservable, IsInputIgnored, IsOutputIgnored and
 * IsInherited. GetValue downcasts the target with as and reads the member. SetValue is overridden
 * only on descriptors marked IsSettable; it downcasts the same way, converts the boxed value and
 * assigns it. The descriptors keep no state of their own, so one instance can serve any number of
 * GradingOptions objects.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// RetryAttempt is a plain Int32 with default 0, settable but, unlike DrillDownAttempt and
    /// PlayableIndex, not flagged observable.
    /// </summary>
    public class GradingOptionsObjectDescriptor_RetryAttempt_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_RetryAttempt_Property(IZTypeMap typeMap) :
            base(typeMap, "RetryAttempt", "retryAttempt", typeof(System.Int32), 0, new HashSet<string>()) {
            IsSettable = true;
        }

        /// <summary>
        /// The as-cast yields null for any object that is not a GradingOptions, and the ?? turns
        /// that into a NullReferenceException whose message names the actual runtime type; a null o
        /// also ends in a NullReferenceException, thrown by the GetType call itself.
        /// </summary>
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).RetryAttempt;
        }

        /// <summary>
        /// A null val falls back to 0, otherwise the value is unboxed, which needs an exact boxed
        /// Int32: val = 3 stores 3, val = null stores 0, and val = 3L throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).RetryAttempt = (System.Int32)(val ?? 0);
        }
    }

    /// <summary>
    /// DrillDownAttempt is a nullable Int32 defaulting to null, and with PlayableIndex is one of
    /// the two members here marked IsObservable.
    /// </summary>
    public class GradingOptionsObjectDescriptor_DrillDownAttempt_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_DrillDownAttempt_Property(IZTypeMap typeMap) :
            base(typeMap, "DrillDownAttempt", "drillDownAttempt", typeof(System.Nullable<System.Int32>), null, new HashSet<string>(), isNullable: true) {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).DrillDownAttempt;
        }

        /// <summary>
        /// Unlike RetryAttempt, the conversion uses as, so it never throws on a wrong type: a boxed
        /// 4 stores 4, while null, 4L or a string all store null.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).DrillDownAttempt = val as System.Nullable<System.Int32>;
        }
    }

    /// <summary>
    /// Voices is a list of UInt16 with a null default and, in contrast to VoicesStr, is not flagged
    /// nullable.
    /// </summary>
    public class GradingOptionsObjectDescriptor_Voices_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_Voices_Property(IZTypeMap typeMap) :
            base(typeMap, "Voices", "voices", typeof(System.Collections.Generic.List<System.UInt16>), null, new HashSet<string>()) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).Voices;
        }

        /// <summary>
        /// Conversion is handed to ZTypeDescriptor.RequireReference with the property name, instead
        /// of the as-cast used for the nullable VoicesStr and DrillDownAttempt.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).Voices = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<UInt16>>(val, "Voices");
        }
    }

    public class GradingOptionsObjectDescriptor_VoicesStr_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_VoicesStr_Property(IZTypeMap typeMap) :
            base(typeMap, "VoicesStr", "voicesStr", typeof(System.String), null, new HashSet<string>(), isNullable: true) {
            IsSettable = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).VoicesStr;
        }

        /// <summary>
        /// A val that is not a string, such as a boxed number, is stored as null rather than
        /// raising an error.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).VoicesStr = val as System.String;
        }
    }

    /// <summary>
    /// IsScorePart can only be read through this descriptor: there is no SetValue override, both
    /// IsInputIgnored and IsOutputIgnored are set, and the default is false.
    /// </summary>
    public class GradingOptionsObjectDescriptor_IsScorePart_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_IsScorePart_Property(IZTypeMap typeMap) :
            base(typeMap, "IsScorePart", "isScorePart", typeof(bool), false, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).IsScorePart;
        }
    }

    /// <summary>
    /// IsEntirePlayable is configured exactly like IsScorePart: a readable bool with default false,
    /// ignored for input and output.
    /// </summary>
    public class GradingOptionsObjectDescriptor_IsEntirePlayable_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_IsEntirePlayable_Property(IZTypeMap typeMap) :
            base(typeMap, "IsEntirePlayable", "isEntirePlayable", typeof(bool), false, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).IsEntirePlayable;
        }
    }

    /// <summary>
    /// PlayableIndex is an Int64 whose default 0L is itself an Int64, matching the type that
    /// SetValue unboxes.
    /// </summary>
    public class GradingOptionsObjectDescriptor_PlayableIndex_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_PlayableIndex_Property(IZTypeMap typeMap) :
            base(typeMap, "PlayableIndex", "playableIndex", typeof(System.Int64), 0L, new HashSet<string>()) {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).PlayableIndex;
        }

        /// <summary>
        /// The fallback 0L keeps a null val on the Int64 path; a boxed Int32 such as 5 is not
        /// widened and throws InvalidCastException, while 5L stores 5.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).PlayableIndex = (System.Int64)(val ?? 0L);
        }
    }

    /// <summary>
    /// Id and Context are the only members here that are both settable and flagged IsInherited.
    /// </summary>
    public class GradingOptionsObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_Id_Property(IZTypeMap typeMap) :
            base(typeMap, "Id", "id", typeof(System.String), null, new HashSet<string>()) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).Id;
        }

        /// <summary>
        /// Unlike the nullable string VoicesStr, the string Id goes through RequireReference rather
        /// than an as-cast.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).Id = ZTypeDescriptor.RequireReference<System.String>(val, "Id");
        }
    }

    /// <summary>
    /// KeyId, ItemId, Uuid, EventProperties, EventTags and Log share one pattern: inherited,
    /// ignored for input and output, and readable only; KeyId alone among them is marked nullable.
    /// </summary>
    public class GradingOptionsObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_KeyId_Property(IZTypeMap typeMap) :
            base(typeMap, "KeyId", "keyId", typeof(System.String), null, new HashSet<string>(), isNullable: true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).KeyId;
        }
    }

    public class GradingOptionsObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_ItemId_Property(IZTypeMap typeMap) :
            base(typeMap, "ItemId", "itemId", typeof(System.String), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).ItemId;
        }
    }

    public class GradingOptionsObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_Uuid_Property(IZTypeMap typeMap) :
            base(typeMap, "Uuid", "uuid", typeof(System.String), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties and EventTags are both typed as a Dictionary of string to object with null
    /// defaults.
    /// </summary>
    public class GradingOptionsObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) :
            base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).EventProperties;
        }
    }

    public class GradingOptionsObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_EventTags_Property(IZTypeMap typeMap) :
            base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).EventTags;
        }
    }

    public class GradingOptionsObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_Log_Property(IZTypeMap typeMap) :
            base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).Log;
        }
    }

    /// <summary>
    /// Context differs from the other ignored members by also being settable, so it can be assigned
    /// through the descriptor even though it is excluded from input and output.
    /// </summary>
    public class GradingOptionsObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_Context_Property(IZTypeMap typeMap) :
            base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>()) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).Context;
        }

        /// <summary>
        /// The IZContext passes through RequireReference, the same conversion Voices and Id use.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Grading.Gradings.GradingOptions) ?? throw new NullReferenceException($"{o.GetType()} is not a GradingOptions")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
