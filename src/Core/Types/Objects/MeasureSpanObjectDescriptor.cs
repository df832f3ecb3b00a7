// --- GENERATED CODE ---
using System.Collections.Generic;
using System;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Types;
using Veldetro.Core.Users;
using Veldetro.Core.Sounds;
using IZ.P2P.Packets;
using Veldetro.Core.Jams;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    #region Messages
    #endregion Messages

    #region Enums
    #endregion Enums

    #region ResourceDescriptors
    #endregion ResourceDescriptors

    #region EnumDescriptors
    #endregion EnumDescriptors

    #region ObjectDescriptors

    // Repeats what MeasureSpanObjectDescriptor_GetMarks_Method.cs declares in full; that copy is built.
#if DUPLICATE
    /// <summary>
    /// Maps MeasureSpan for the shared type map. Only ParentUuid and Context get setters here.
    /// Every other property is registered read-only, and only ParentUuid keeps both input and
    /// output.
    /// </summary>
    public class MeasureSpanObjectDescriptor : ZObjectDescriptor
    {

        /// <summary>
        /// The constructor registers each property once, in the order listed. The properties that
        /// are both input- and output-ignored are still loaded, so they can be reached through
        /// GetValue.
        /// </summary>
        public MeasureSpanObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "MeasureSpan", "MeasureSpan", typeof(Veldetro.Core.Songs.Scores.Spans.MeasureSpan), false, false, (byte)0)
        {
            // ParentUuid is the only MeasureSpan property not flagged input- and output-ignored,
            // so it is the one this map carries in and out.
            LoadProperty(new Veldetro.Core.Types.Objects.MeasureSpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MeasureSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MeasureSpanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MeasureSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MeasureSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MeasureSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MeasureSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MeasureSpanObjectDescriptor_Context_Property(typeMap));
        }
    }
#endif

    /// <summary>
    /// ParentUuid is the only property here that names a group ("Full") in its set; every other
    /// property passes an empty set.
    /// </summary>
    public class MeasureSpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor {
        /// <summary>
        /// The default value is null, matching the reference type string.
        /// </summary>
        public MeasureSpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(typeMap
        , "ParentUuid", "parentUuid", typeof(string), null, new HashSet<string>() { "Full" } , null, false)
        {
            IsSettable = true;
            // Flagged as inherited, like every MeasureSpan property here.
            IsInherited = true;
            // Initial property set.
        }

        /// <summary>
        /// If o is not a MeasureSpan, the "as" cast yields null and a NullReferenceException names
        /// the actual type. If o itself is null, o.GetType() throws first, before that message is
        /// built.
        /// </summary>
        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()))).ParentUuid;
        }

        /// <summary>
        /// Writes go through RequireReference with the property name, so a value of the wrong type
        /// is handled there rather than by a raw cast here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()));
            // The value is passed through as given, with no copying or trimming in this method.
            targetObject.ParentUuid = ZTypeDescriptor.RequireReference<string>(val, "ParentUuid");
        }
    }

    /// <summary>
    /// KeyId has no SetValue, so this descriptor cannot write it. It is also the only MeasureSpan
    /// property whose last constructor argument is true.
    /// </summary>
    public class MeasureSpanObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
        public MeasureSpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap
        , "KeyId", "keyId", typeof(string), null, new HashSet<string>() {  } , null, true)
        {
            // Ignored on both input and output, so the key never travels through this map even
            // though it can be read.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()))).KeyId;
        }
    }

    /// <summary>
    /// ItemId is a long with a boxed default of 0L. The default must stay a long, because a boxed
    /// int would not unbox as long.
    /// </summary>
    public class MeasureSpanObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
        public MeasureSpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap
        , "ItemId", "itemId", typeof(long), 0L, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        /// <summary>
        /// The result comes back boxed as a long, so callers must unbox it as long, not as int.
        /// </summary>
        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()))).ItemId;
        }
    }

    /// <summary>
    /// The instance Uuid is read-only here and skipped for input and output, so it is never
    /// overwritten from incoming data.
    /// </summary>
    public class MeasureSpanObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        public MeasureSpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap
        , "Uuid", "uuid", typeof(string), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()))).Uuid;
        }
    }

    /// <summary>
    /// Event metadata is exposed only for reading. Being ignored both ways keeps it out of what
    /// this map reads and writes.
    /// </summary>
    public class MeasureSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        public MeasureSpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap
        , "EventProperties", "eventProperties", typeof(Dictionary<string,object>), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        /// <summary>
        /// Returns the live dictionary reference, so changes a caller makes to it affect the span
        /// itself.
        /// </summary>
        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()))).EventProperties;
        }
    }

    public class MeasureSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
        public MeasureSpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap
        , "EventTags", "eventTags", typeof(Dictionary<string,object>), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()))).EventTags;
        }
    }

    /// <summary>
    /// The logger is reachable for reflection-style access but is never read in or written out
    /// through this map.
    /// </summary>
    public class MeasureSpanObjectDescriptor_Log_Property : ZPropertyDescriptor {
        public MeasureSpanObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap
        , "Log", "log", typeof(IZLogger), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()))).Log;
        }
    }

    /// <summary>
    /// Context is settable yet ignored on input and output, so only code that calls SetValue
    /// directly can assign it.
    /// </summary>
    public class MeasureSpanObjectDescriptor_Context_Property : ZPropertyDescriptor {
        public MeasureSpanObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap
        , "Context", "context", typeof(IZContext), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            IsSettable = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()))).Context;
        }

        /// <summary>
        /// Same type check as GetValue: a non-MeasureSpan target throws before the value is
        /// touched.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan) ?? throw new NullReferenceException(string.Format("{0} is not a MeasureSpan", o.GetType()));
            // RequireReference checks the value against IZContext and gets the property name for
            // its error.
            targetObject.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
    #endregion ObjectDescriptors

    #region MethodDescriptors
    #endregion MethodDescriptors
}
