/*
 * Exposes the members of ScoreKey to the IZ type map as one object descriptor plus one
 * ZPropertyDescriptor subclass per member. The ScoreKeyObjectDescriptor constructor builds each
 * property class with the same typeMap and registers it through LoadProperty. Each property class
 * hands its base a member name, a camel-case name, a CLR type, a default and a tag set, then sets
 * flags. GetValue casts the incoming object to ScoreKey and reads the member, and SetValue, where
 * overridden, casts and writes it. Value-typed setters turn null into the declared default, while
 * reference-typed setters route through RequireReference.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for ScoreKey; the eighteen properties loaded in its constructor are the only ones
    /// this class adds.
    /// </summary>
    public class ScoreKeyObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Passes the type name, an input name with an 'Input' suffix and the ScoreKey CLR type;
        /// the two false flags and the zero byte are forwarded unchanged to ZObjectDescriptor.
        /// </summary>
        public ScoreKeyObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "ScoreKey", "ScoreKeyInput", typeof(global::Veldetro.Core.Songs.Scores.Changes.ScoreKey), false, false, (byte) 0)
        {
            // A new ScoreKey member gets no descriptor from this class unless a property class for
            // it is also constructed and loaded here.
            this.LoadProperty(new ScoreKeyObjectDescriptor_KeySig_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_KeySignature_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_Discriminator_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_BeatNumber_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_BeatDuration_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_ScorePartId_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_ScorePart_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_ScorePartScoreId_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_ScorePartScore_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_ParentUuid_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new ScoreKeyObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Maps KeySig as an unsigned 16-bit value with default zero; it is settable but, unlike most
    /// properties here, not marked inherited, and it is not ignored for input or output.
    /// </summary>
    public class ScoreKeyObjectDescriptor_KeySig_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_KeySig_Property(IZTypeMap typeMap) : base(typeMap, "KeySig", "keySig", typeof(UInt16), (ushort) 0, new HashSet<string>{}, null, false)
        {
            this.IsSettable = true;
        }

        /// <summary>
        /// The as-cast yields null for any object that is not a ScoreKey, which the ?? turns into a
        /// NullReferenceException naming the actual runtime type; a null o also ends in
        /// NullReferenceException, because o.GetType() is evaluated while building the message.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).KeySig;
        }

        /// <summary>
        /// Null is replaced by a boxed ushort zero before unboxing, so clearing the value stores 0.
        /// Unboxing needs the exact boxed type: a boxed ushort 7 stores 7, but a boxed int 7 throws
        /// InvalidCastException rather than converting.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).KeySig = (ushort) (val ?? (ushort) 0);
        }
    }

    /// <summary>
    /// KeySignature carries a KeySignature object; both input and output are ignored and it is not
    /// inherited, yet it stays settable through this descriptor.
    /// </summary>
    public class ScoreKeyObjectDescriptor_KeySignature_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_KeySignature_Property(IZTypeMap typeMap) : base(typeMap, "KeySignature", "keySignature", typeof(global::Veldetro.Core.Songs.Scores.Signatures.KeySignature), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).KeySignature;
        }

        /// <summary>
        /// Unlike the Score string setters that use 'as', this setter sends the value through
        /// RequireReference typed to KeySignature and passes the property name along.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).KeySignature = RequireReference<global::Veldetro.Core.Songs.Scores.Signatures.KeySignature>(val, "KeySignature");
        }
    }

    /// <summary>
    /// Discriminator is the only property in this descriptor that ignores output but not input; it
    /// is also settable and inherited.
    /// </summary>
    public class ScoreKeyObjectDescriptor_Discriminator_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_Discriminator_Property(IZTypeMap typeMap) : base(typeMap, "Discriminator", "discriminator", typeof(String), null, new HashSet<string>{}, null, false)
        {
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).Discriminator;
        }

        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).Discriminator = RequireReference<System.String>(val, "Discriminator");
        }
    }

    public class ScoreKeyObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// BeatNumber is a 64-bit signed value whose default is the long literal 0L, the same type
        /// the setter unboxes.
        /// </summary>
        public ScoreKeyObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(typeMap, "BeatNumber", "beatNumber", typeof(Int64), 0L, new HashSet<string>{}, null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).BeatNumber;
        }

        /// <summary>
        /// A null val becomes 0L; any non-null value must be a boxed long, so a boxed int 4 would
        /// throw InvalidCastException while 4L stores 4.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).BeatNumber = (long) (val ?? 0L);
        }
    }

    /// <summary>
    /// BeatDuration matches BeatNumber in type, default and flags: a 64-bit value defaulting to 0L,
    /// settable and inherited.
    /// </summary>
    public class ScoreKeyObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(typeMap, "BeatDuration", "beatDuration", typeof(Int64), 0L, new HashSet<string>{}, null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).BeatDuration;
        }

        /// <summary>
        /// Same unboxing rule as BeatNumber: null stores 0 and only a boxed long is accepted.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).BeatDuration = (long) (val ?? 0L);
        }
    }

    /// <summary>
    /// Id is a settable, inherited 64-bit value defaulting to 0L.
    /// </summary>
    public class ScoreKeyObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(Int64), 0L, new HashSet<string>{}, null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).Id;
        }

        /// <summary>
        /// Writing null resets Id to 0 rather than leaving it unchanged; a boxed value of another
        /// integer type fails the unboxing cast.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).Id = (long) (val ?? 0L);
        }
    }

    /// <summary>
    /// ScorePartId is a settable, inherited string with no default; its tag set holds the single
    /// entry 'Full', shared only with ScorePartScoreId and ParentUuid in this descriptor.
    /// </summary>
    public class ScoreKeyObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartId", "scorePartId", typeof(String), null, new HashSet<string>{"Full"}, null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ScorePartId;
        }

        /// <summary>
        /// The string goes through RequireReference&lt;String&gt; with the name 'ScorePartId'
        /// instead of being cast directly.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ScorePartId = RequireReference<System.String>(val, "ScorePartId");
        }
    }

    /// <summary>
    /// ScorePart holds a ScorePart object beside the string ScorePartId; it is settable and
    /// inherited, but input and output are both ignored, whereas ScorePartId sets neither ignored
    /// flag.
    /// </summary>
    public class ScoreKeyObjectDescriptor_ScorePart_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_ScorePart_Property(IZTypeMap typeMap) : base(typeMap, "ScorePart", "scorePart", typeof(global::Veldetro.Core.Songs.Scores.ScorePart), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ScorePart;
        }

        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ScorePart = RequireReference<global::Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
        }
    }

    /// <summary>
    /// ScorePartScoreId carries the same 'Full' tag and the same settable and inherited flags as
    /// ScorePartId.
    /// </summary>
    public class ScoreKeyObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(String), null, new HashSet<string>{"Full"}, null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ScorePartScoreId;
        }

        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ScorePartScoreId = RequireReference<System.String>(val, "ScorePartScoreId");
        }
    }

    /// <summary>
    /// Although named ScorePartScore, the member is typed as Score; as with ScorePart, input and
    /// output are ignored while it stays settable.
    /// </summary>
    public class ScoreKeyObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof(global::Veldetro.Core.Songs.Scores.Score), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ScorePartScore;
        }

        /// <summary>
        /// RequireReference is typed to Score here, matching the declared property type.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ScorePartScore = RequireReference<global::Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
        }
    }

    /// <summary>
    /// ParentUuid is a settable, inherited string carrying the 'Full' tag and no default.
    /// </summary>
    public class ScoreKeyObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(typeMap, "ParentUuid", "parentUuid", typeof(String), null, new HashSet<string>{"Full"}, null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ParentUuid;
        }

        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ParentUuid = RequireReference<System.String>(val, "ParentUuid");
        }
    }

    /// <summary>
    /// KeyId is the only property in this descriptor that passes true as the last base argument; it
    /// is ignored for input and output, and it has neither a SetValue override nor the IsSettable
    /// flag.
    /// </summary>
    public class ScoreKeyObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(String), null, new HashSet<string>{}, null, true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).KeyId;
        }
    }

    /// <summary>
    /// ItemId is a 64-bit value defaulting to 0L; like KeyId it overrides only GetValue and is not
    /// marked settable.
    /// </summary>
    public class ScoreKeyObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(Int64), 0L, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).ItemId;
        }
    }

    /// <summary>
    /// Uuid, unlike ParentUuid, is read-only here, has an empty tag set and sets both ignored
    /// flags.
    /// </summary>
    public class ScoreKeyObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties is typed as Dictionary&lt;String, Object&gt;; this GetValue makes no copy
    /// and returns whatever reference the ScoreKey member yields.
    /// </summary>
    public class ScoreKeyObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).EventProperties;
        }
    }

    /// <summary>
    /// EventTags has the same dictionary type and flags as EventProperties and is likewise
    /// read-only through this descriptor.
    /// </summary>
    public class ScoreKeyObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String, System.Object>), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).EventTags;
        }
    }

    /// <summary>
    /// Log exposes an IZLogger; it is ignored for input and output, inherited and read-only here.
    /// </summary>
    public class ScoreKeyObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(global::IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).Log;
        }
    }

    /// <summary>
    /// Context is typed as IZContext and, unlike Log, can be written through this descriptor.
    /// </summary>
    public class ScoreKeyObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public ScoreKeyObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(global::IZ.Core.Contexts.IZContext), null, new HashSet<string>{}, null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).Context;
        }

        /// <summary>
        /// The new context passes through RequireReference&lt;IZContext&gt; with the name 'Context'
        /// before it replaces the current one.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Changes.ScoreKey ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreKey")).Context = RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
