using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System.Collections.Generic;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Time;
using Veldetro.Core.Songs.Scores.Signatures;
#nullable enable

namespace Veldetro.Core.Types.Objects
{
    // Repeats what ScoreSegment.cs declares in full; that copy is built.
#if DUPLICATE
    /// <summary>
    /// Object Descriptor for ScoreSegment.
    /// </summary>
    public class ScoreSegmentObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">Owning type map.</param>
        public ScoreSegmentObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "ScoreSegment", "ScoreSegmentInput", typeof(Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment), queryable: true, hasRelations: true, supportsCreate: true, supportsUpdate: true, supportsDelete: true )
        {
            LoadProperty(new ScoreSegmentObjectDescriptor_Heading_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_DisplayHeading_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Section_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Popularity_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Difficulty_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_MeasureStart_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_MeasureStop_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Chunks_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Marks_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_PlayableIndex_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_PlayableId_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_ChunkCount_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_PracticeKeySignatures_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_PlayableHeading_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_MeasureRange_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Context_Property(typeMap));
            LoadMethod(new ScoreSegmentObjectDescriptor_GetChunks_Method(typeMap));
            // Links a segment to its Score by matching the segment's ScoreId to the score's Id.
            // The "Score" name set on the Chunks property and on the GetChunks method refers to
            // this relation, so renaming it here means renaming it there too.
            LoadPropertyRelation(new ZirPropertyRelation( "Score", new List<string>() { "ScoreId" }, new List<string>() { "Id" }, true));
        }

        /// <summary>
        /// Determines if the given 2 objects are equal.
        /// </summary>
        /// <param name="o1">Object 1</param>
        /// <param name="o2">Object 2</param>
        /// <returns>True if equal, otherwise false.</returns>
        public override bool ObjectsEqual(object? o1, object? o2)
        {
            // object.Equals returns true when both are null and false when only one is null;
            // otherwise the comparison falls to ScoreSegment's own Equals, which is reference
            // identity unless that type overrides it.
            return (object.Equals(o1, o2));
        }
    }
#endif


    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.Heading.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Heading_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_Heading_Property(IZTypeMap typeMap) : base(typeMap, "Heading", "heading", typeof(string), null, new HashSet<string>(), null, true)
        {
            // Heading's setter uses an "as string" conversion, so a non-string value is stored as
            // null rather than rejected. This is the one property here, besides KeyId, registered
            // with true as the last base-constructor argument.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            // A wrong object type fails with NullReferenceException carrying the actual type name,
            // not InvalidCastException. If o itself is null, the o.GetType() call inside the
            // message throws first, so that case also surfaces as NullReferenceException.
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Heading;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Heading = val as string;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.DisplayHeading.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_DisplayHeading_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_DisplayHeading_Property(IZTypeMap typeMap) : base(typeMap, "DisplayHeading", "displayHeading", typeof(string), null, new HashSet<string>(), null, false)
        {
            // The API neither accepts nor emits this property. No SetValue override is given, so
            // the descriptor can only read it.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).DisplayHeading;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.Section.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Section_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_Section_Property(IZTypeMap typeMap) : base(typeMap, "Section", "section", typeof(Veldetro.Core.Songs.Scores.Notations.SongSection), null, new HashSet<string>(), null, false)
        {
            // The setter unboxes through SongSection?, so null stores SongSection.Unknown, and any
            // value that is not a boxed SongSection throws InvalidCastException.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Section;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Section = (Veldetro.Core.Songs.Scores.Notations.SongSection?)val ?? Veldetro.Core.Songs.Scores.Notations.SongSection.Unknown;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.BeatNumber.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(typeMap, "BeatNumber", "beatNumber", typeof(long), 0L, new HashSet<string>(), null, false)
        {
            // The setter unboxes through long?, so only a boxed long or null is accepted. Null
            // stores 0, while a boxed int or short throws InvalidCastException instead of
            // widening.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).BeatNumber;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).BeatNumber = (long?)val ?? 0L;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.BeatDuration.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(typeMap, "BeatDuration", "beatDuration", typeof(long), 0L, new HashSet<string>(), null, false)
        {
            // Same unboxing rule as BeatNumber: a boxed long or null is accepted, and null stores
            // 0.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).BeatDuration;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).BeatDuration = (long?)val ?? 0L;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.Popularity.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Popularity_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_Popularity_Property(IZTypeMap typeMap) : base(typeMap, "Popularity", "popularity", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            // The setter unboxes through short?, so null stores 0. A boxed int such as 5 throws
            // InvalidCastException, even though the value fits in a short.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Popularity;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Popularity = (short?)val ?? (short)0;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.Difficulty.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Difficulty_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_Difficulty_Property(IZTypeMap typeMap) : base(typeMap, "Difficulty", "difficulty", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            // Same unboxing rule as Popularity: only a boxed short or null is accepted, and null
            // stores 0.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Difficulty;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Difficulty = (short?)val ?? (short)0;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.MeasureStart.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_MeasureStart_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_MeasureStart_Property(IZTypeMap typeMap) : base(typeMap, "MeasureStart", "measureStart", typeof(long), 0L, new HashSet<string>(), null, false)
        {
            // Only a boxed long or null is accepted, and null stores 0. No check against
            // MeasureStop is made here, so the two measures can be set in either order.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).MeasureStart;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).MeasureStart = (long?)val ?? 0L;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.MeasureStop.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_MeasureStop_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_MeasureStop_Property(IZTypeMap typeMap) : base(typeMap, "MeasureStop", "measureStop", typeof(long), 0L, new HashSet<string>(), null, false)
        {
            // Only a boxed long or null is accepted, and null stores 0. This setter is independent
            // of MeasureStart, so no ordering between the two is enforced at this layer.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).MeasureStop;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).MeasureStop = (long?)val ?? 0L;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.Chunks.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Chunks_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_Chunks_Property(IZTypeMap typeMap) : base(typeMap, "Chunks", "chunks", typeof(System.Collections.Generic.List<Veldetro.Core.Songs.Scores.Segmentation.ScoreChunk>), null, new HashSet<string>(){"Score"}, null, false)
        {
            // The property depends on the "Score" relation. Its setter passes the value through
            // ZTypeDescriptor.RequireReference under the name "Chunks" instead of a plain cast.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            // This returns the segment's own list reference, so callers that change the returned
            // list act on the segment's data.
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Chunks;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Chunks = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Songs.Scores.Segmentation.ScoreChunk>>(val, "Chunks");
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.Marks.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Marks_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_Marks_Property(IZTypeMap typeMap) : base(typeMap, "Marks", "marks", typeof(System.Collections.Generic.List<Veldetro.Core.Songs.Scores.Mark>), null, new HashSet<string>(), null, false)
        {
            // Marks is hidden from both input and output and has no setter here. It is reachable
            // only through GetValue.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Marks;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.PlayableIndex.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_PlayableIndex_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_PlayableIndex_Property(IZTypeMap typeMap) : base(typeMap, "PlayableIndex", "playableIndex", typeof(long), 0L, new HashSet<string>(), null, false)
        {
            // Only a boxed long or null is accepted, and null stores 0.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).PlayableIndex;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).PlayableIndex = (long?)val ?? 0L;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.PlayableId.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_PlayableId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_PlayableId_Property(IZTypeMap typeMap) : base(typeMap, "PlayableId", "playableId", typeof(string), null, new HashSet<string>(), null, false)
        {
            // PlayableId is hidden and read-only through this descriptor. A change to it has to go
            // through the other properties it may depend on, not through SetValue.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).PlayableId;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.ChunkCount.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_ChunkCount_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_ChunkCount_Property(IZTypeMap typeMap) : base(typeMap, "ChunkCount", "chunkCount", typeof(int), 0, new HashSet<string>(), null, false)
        {
            // The declared default of 0 is an int, matching the int type. The value is only read,
            // never set, through this descriptor.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ChunkCount;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.PracticeKeySignatures.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_PracticeKeySignatures_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_PracticeKeySignatures_Property(IZTypeMap typeMap) : base(typeMap, "PracticeKeySignatures", "practiceKeySignatures", typeof(System.Collections.Generic.List<Veldetro.Core.Songs.Scores.Signatures.KeySignature>), null, new HashSet<string>(), null, false)
        {
            // Hidden, read-only list. The getter hands back the list the segment exposes.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).PracticeKeySignatures;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.PlayableHeading.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_PlayableHeading_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_PlayableHeading_Property(IZTypeMap typeMap) : base(typeMap, "PlayableHeading", "playableHeading", typeof(string), null, new HashSet<string>(), null, false)
        {
            // Hidden and read-only through this descriptor.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).PlayableHeading;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.MeasureRange.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_MeasureRange_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_MeasureRange_Property(IZTypeMap typeMap) : base(typeMap, "MeasureRange", "measureRange", typeof(Veldetro.Core.Time.MeasureRange), null, new HashSet<string>(), null, false)
        {
            // MeasureRange is hidden and read-only here, while MeasureStart and MeasureStop stay
            // settable. Writes therefore go through those two properties.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).MeasureRange;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.KeyId.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>(), null, true)
        {
            // KeyId is flagged as inherited as well as hidden. Like Heading, it passes true as the
            // last base-constructor argument.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).KeyId;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.ItemId.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>(), null, false)
        {
            // Inherited, hidden and read-only through this descriptor.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ItemId;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.Uuid.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false)
        {
            // Inherited, hidden and read-only through this descriptor.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Uuid;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.EventProperties.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>(), null, false)
        {
            // Inherited and hidden. The getter returns the dictionary itself, so entries added by
            // a caller land on the segment.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).EventProperties;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.EventTags.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>(), null, false)
        {
            // Inherited and hidden. The getter returns the dictionary itself, so entries added by
            // a caller land on the segment.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).EventTags;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.Log.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>(), null, false)
        {
            // Inherited, hidden and read-only through this descriptor.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Log;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreSegment.Context.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>(), null, false)
        {
            // This is the only hidden property that stays settable. Its setter routes the value
            // through RequireReference under the name "Context" rather than casting it directly.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Context;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    

    }

    /// <summary>
    /// ZMethodDescriptor implementation for ScoreSegment.GetChunks.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_GetChunks_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreSegmentObjectDescriptor_GetChunks_Method(IZTypeMap typeMap) : base(typeMap, "GetChunks", ApiExecutionType.Query, new System.Collections.Generic.List<ZParameterDescriptor>(), typeof(Veldetro.Core.Songs.Scores.Segmentation.ScoreChunk[]), new HashSet<string>(){"Score"}, null, false)
        {
        }

        /// <summary>
        /// Invokes the requested method passing the given arguments.
        /// </summary>
        /// <param name="context">User context.</param>
        /// <param name="o">Object containing this method.</param>
        /// <param name="args">Parameters passed to the requested method.</param>
        /// <returns>Method result.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? Invoke(IZ.Core.Contexts.IZContext context, object o, params object?[] args)
        {
                // The method takes no parameters, so args is never read. A wrong or null o ends in
                // NullReferenceException in the same way as the property getters.
                return ((o as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).GetChunks();
        }

    }
}
