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
using Veldetro.Core.Engraving;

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

    /// <summary>
    /// Describes MusicDisplayResult with seven properties: Outcome and Value are settable and carry
    /// no ignore flags, while Uuid, EventProperties, EventTags, Log and Context are inherited and
    /// ignored both ways, with only Context writable.
    /// </summary>
    public class MusicDisplayResultObjectDescriptor : ZObjectDescriptor
    {

        /// <summary>
        /// The second name is MusicDisplayResultInput and the sixth argument is false, the same
        /// pattern as MidiPacket, but the trailing byte here is 0 rather than 2.
        /// </summary>
        public MusicDisplayResultObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "MusicDisplayResult", "MusicDisplayResultInput", typeof(Veldetro.Core.Users.MusicDisplayResult), false, false, (byte)0)
        {
            // Outcome and Value are loaded first; neither of them sets an Order or is marked
            // inherited.
            LoadProperty(new Veldetro.Core.Types.Objects.MusicDisplayResultObjectDescriptor_Outcome_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MusicDisplayResultObjectDescriptor_Value_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MusicDisplayResultObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MusicDisplayResultObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MusicDisplayResultObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MusicDisplayResultObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MusicDisplayResultObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Outcome is registered with a null default, so the Unknown fallback exists only inside
    /// SetValue.
    /// </summary>
    public class MusicDisplayResultObjectDescriptor_Outcome_Property : ZPropertyDescriptor {
        public MusicDisplayResultObjectDescriptor_Outcome_Property(IZTypeMap typeMap) : base(typeMap
        , "Outcome", "outcome", typeof(MusicDisplayOutcome), null, new HashSet<string>() {  } , null, false)
        {
            IsSettable = true;
            // Initial property set.
        }

        /// <summary>
        /// Uses the same target check as every GetValue here: a non-MusicDisplayResult throws a
        /// NullReferenceException naming its type, and a null target throws from GetType instead.
        /// </summary>
        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()))).Outcome;
        }

        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()));
            // A null val stores MusicDisplayOutcome.Unknown; any other val is unboxed as
            // MusicDisplayOutcome without conversion, so a boxed string, for example, throws
            // InvalidCastException.
            targetObject.Outcome = (MusicDisplayOutcome)(val ?? MusicDisplayOutcome.Unknown);
        }
    }

    /// <summary>
    /// typeof(EngravingVisualization?) compiles only when EngravingVisualization is a value type,
    /// so the registered type is Nullable&lt;EngravingVisualization&gt;; this is the only property
    /// in the class whose last constructor argument is true.
    /// </summary>
    public class MusicDisplayResultObjectDescriptor_Value_Property : ZPropertyDescriptor {
        public MusicDisplayResultObjectDescriptor_Value_Property(IZTypeMap typeMap) : base(typeMap
        , "Value", "value", typeof(EngravingVisualization?), null, new HashSet<string>() {  } , null, true)
        {
            IsSettable = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()))).Value;
        }

        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()));
            // The as-conversion never throws: a null val, or a val of any type other than
            // EngravingVisualization, stores null, while a boxed EngravingVisualization is stored
            // as that value.
            targetObject.Value = val as EngravingVisualization?;
        }
    }

    /// <summary>
    /// Uuid, EventProperties, EventTags and Log match MidiPacket's read-only properties: each is
    /// inherited, ignored both ways, and has no SetValue.
    /// </summary>
    public class MusicDisplayResultObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        public MusicDisplayResultObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap
        , "Uuid", "uuid", typeof(string), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()))).Uuid;
        }
    }

    public class MusicDisplayResultObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        public MusicDisplayResultObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap
        , "EventProperties", "eventProperties", typeof(Dictionary<string,object>), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()))).EventProperties;
        }
    }

    public class MusicDisplayResultObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
        public MusicDisplayResultObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap
        , "EventTags", "eventTags", typeof(Dictionary<string,object>), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()))).EventTags;
        }
    }

    public class MusicDisplayResultObjectDescriptor_Log_Property : ZPropertyDescriptor {
        public MusicDisplayResultObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap
        , "Log", "log", typeof(IZLogger), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()))).Log;
        }
    }

    /// <summary>
    /// Context is the only ignored property in this class that is settable, through the SetValue
    /// override below.
    /// </summary>
    public class MusicDisplayResultObjectDescriptor_Context_Property : ZPropertyDescriptor {
        public MusicDisplayResultObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap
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
            return ((o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()))).Context;
        }

        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Users.MusicDisplayResult) ?? throw new NullReferenceException(string.Format("{0} is not a MusicDisplayResult", o.GetType()));
            // The target is checked first; val is then passed to RequireReference with the name
            // Context rather than being cast here.
            targetObject.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
    #endregion ObjectDescriptors

    #region MethodDescriptors
    #endregion MethodDescriptors
}
