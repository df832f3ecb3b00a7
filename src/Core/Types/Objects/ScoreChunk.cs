/*
 * Defines one ZPropertyDescriptor subclass per ScoreChunk member, so that a member can be read,
 * and in two cases written, by name instead of through a typed reference. Each constructor hands
 * the base class the IZTypeMap, the member name, a camelCase name, the CLR type and a boxed
 * default, and then sets flags. GetValue downcasts the incoming object to ScoreChunk and returns
 * one member. SetValue is overridden only by the PlayableIndex and Context descriptors, the two
 * that set IsSettable. Every other descriptor sets IsInputIgnored and IsOutputIgnored, and the
 * ones from KeyId onward also set IsInherited.
 */
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Veldetro.Core.Time;
using IZ.Core.Api;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Segmentation;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects

{
    #region Properties
    /// <summary>
    ///<para>Type: System.Int64</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_PlayableIndex_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Registers PlayableIndex as Int64 with a boxed (Int64)0 default, an empty string set, a
        /// null sixth argument and false as the last argument. The literal is cast to Int64 so that
        /// the default has the same runtime type that SetValue unboxes to.
        /// </summary>
        public ScoreChunkObjectDescriptor_PlayableIndex_Property(IZTypeMap typeMap) : base(typeMap, "PlayableIndex", "playableIndex", typeof(Int64), (Int64)0, new HashSet<string>() { }, null ,false)
        {
          // This is the only descriptor in the file that leaves IsInputIgnored and IsOutputIgnored
          // at their base-class values and sets just IsSettable.
          IsSettable = true;
        }
        /// <summary>
        /// The as-cast yields null for any object that is not a ScoreChunk, and the ?? then throws
        /// with the real runtime type in the message. A null o also ends in NullReferenceException,
        /// raised by o.GetType() while the message is being built.
        /// </summary>
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).PlayableIndex;
        }
        /// <summary>
        /// A null val is stored as 0, so SetValue(chunk, null) leaves PlayableIndex at 0, while a
        /// boxed 7L stores 7. The (Int64) cast is an unboxing, so a boxed Int32 such as 7 throws
        /// InvalidCastException instead of widening.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).PlayableIndex = (Int64)(val ?? (Int64)0);
        }
    }
    /// <summary>
    ///<para>Type: Veldetro.Core.Songs.Scores.ScorePart</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_PracticeScorePart_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// PracticeScorePart is a reference type with null as its default. With no SetValue
        /// override, this descriptor only reads the member.
        /// </summary>
        public ScoreChunkObjectDescriptor_PracticeScorePart_Property(IZTypeMap typeMap) : base(typeMap, "PracticeScorePart", "practiceScorePart", typeof(Veldetro.Core.Songs.Scores.ScorePart), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).PracticeScorePart;
        }
    }
    /// <summary>
    ///<para>Type: System.String</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_PlayableHeading_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Strings in this file default to null, not to an empty string.
        /// </summary>
        public ScoreChunkObjectDescriptor_PlayableHeading_Property(IZTypeMap typeMap) : base(typeMap, "PlayableHeading", "playableHeading", typeof(string), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).PlayableHeading;
        }
    }
    /// <summary>
    ///<para>Type: System.String</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_PlayableId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// PlayableId has the same shape as PlayableHeading: string type, null default, read-only,
        /// and both ignore flags set.
        /// </summary>
        public ScoreChunkObjectDescriptor_PlayableId_Property(IZTypeMap typeMap) : base(typeMap, "PlayableId", "playableId", typeof(string), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).PlayableId;
        }
    }
    /// <summary>
    ///<para>Type: System.Int32</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_ChunkCount_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// GetValue returns ChunkCount as a boxed Int32, so callers must unbox it as Int32, not as
        /// Int64 as they would for PlayableIndex.
        /// </summary>
        public ScoreChunkObjectDescriptor_ChunkCount_Property(IZTypeMap typeMap) : base(typeMap, "ChunkCount", "chunkCount", typeof(Int32), (Int32)0, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).ChunkCount;
        }
    }
    /// <summary>
    ///<para>Type: Veldetro.Core.Time.MeasureRange</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_MeasureRange_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// GetValue returns whatever MeasureRange the chunk holds at the moment of the call; the
        /// descriptor keeps no value of its own.
        /// </summary>
        public ScoreChunkObjectDescriptor_MeasureRange_Property(IZTypeMap typeMap) : base(typeMap, "MeasureRange", "measureRange", typeof(Veldetro.Core.Time.MeasureRange), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).MeasureRange;
        }
    }
    /// <summary>
    ///<para>Type: System.Int16</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_Popularity_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The (Int16)0 default keeps the boxed default the same width as the member. Equals
        /// between two boxes needs matching types: a boxed Int16 0 compared with a boxed Int32 0
        /// returns false.
        /// </summary>
        public ScoreChunkObjectDescriptor_Popularity_Property(IZTypeMap typeMap) : base(typeMap, "Popularity", "popularity", typeof(Int16), (Int16)0, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Popularity;
        }
    }
    /// <summary>
    ///<para>Type: System.Int16</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_Difficulty_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Difficulty mirrors Popularity: Int16, an (Int16)0 default, and read-only here.
        /// </summary>
        public ScoreChunkObjectDescriptor_Difficulty_Property(IZTypeMap typeMap) : base(typeMap, "Difficulty", "difficulty", typeof(Int16), (Int16)0, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Difficulty;
        }
    }
    /// <summary>
    ///<para>Type: System.Collections.Generic.List`1[Veldetro.Core.Songs.Scores.Signatures.KeySignature]</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_PracticeKeySignatures_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The declared type is the closed List&lt;KeySignature&gt;, and null is passed as its
        /// default.
        /// </summary>
        public ScoreChunkObjectDescriptor_PracticeKeySignatures_Property(IZTypeMap typeMap) : base(typeMap, "PracticeKeySignatures", "practiceKeySignatures", typeof(List<Veldetro.Core.Songs.Scores.Signatures.KeySignature>), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).PracticeKeySignatures;
        }
    }
    /// <summary>
    ///<para>Type: System.Boolean</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_ConstrainOnset_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ConstrainOnset takes a boxed (Boolean)false default, the same value that default(bool)
        /// gives.
        /// </summary>
        public ScoreChunkObjectDescriptor_ConstrainOnset_Property(IZTypeMap typeMap) : base(typeMap, "ConstrainOnset", "constrainOnset", typeof(Boolean), (Boolean)false, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).ConstrainOnset;
        }
    }
    /// <summary>
    ///<para>Type: System.String</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId is the only descriptor in this file whose final constructor argument is true.
        /// ItemId and Uuid share its string type, null default and flags but pass false.
        /// </summary>
        public ScoreChunkObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>() { }, null ,true)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).KeyId;
        }
    }
    /// <summary>
    ///<para>Type: System.String</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).ItemId;
        }
    }
    /// <summary>
    ///<para>Type: System.String</para>
    /// </summary>
    public class ScoreChunkObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Uuid;
        }
    }
    /// <summary>
    /// EventProperties and EventTags are both described as Dictionary&lt;string, object&gt; with a
    /// null default, and neither overrides SetValue.
    /// </summary>
    public class ScoreChunkObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() {}, null , false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).EventProperties;
        }
    }
    public class ScoreChunkObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() {}, null , false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).EventTags;
        }
    }
    /// <summary>
    /// Log is described by the interface IZLogger, so GetValue returns whichever implementation the
    /// chunk holds.
    /// </summary>
    public class ScoreChunkObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>() {}, null , false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Log;
        }
    }
    /// <summary>
    /// Context is the only inherited member here that is also settable, and it still sets both
    /// ignore flags.
    /// </summary>
    public class ScoreChunkObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>() {}, null , false)
        {
          IsSettable = true;
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Context;
        }
        /// <summary>
        /// Unlike the Int64 setter, no default is substituted. val goes to
        /// RequireReference&lt;IZContext&gt; together with the name Context, and whatever that
        /// returns is assigned.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Context = RequireReference<IZContext>(val, "Context");
        }
    }
    #endregion Properties
}
