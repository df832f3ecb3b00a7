/*
 * Registers ScoreSegment with the IZ type system. ScoreSegmentObjectDescriptor names the type
 * ScoreSegment, with ScoreSegmentInput as a second name, and loads one property descriptor per
 * exposed member plus a GetChunks method descriptor, all built from the same type map. Each
 * property class follows one pattern: the base constructor receives the name, its camel-case form,
 * the CLR type and a default, the flags are set afterwards, and GetValue and SetValue cast the
 * untyped object to ScoreSegment. Ids and their resolved objects have separate descriptors, such
 * as ScorePartId beside ScorePart and ScorePartScoreId beside ScorePartScore.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The constructor loads 32 property descriptors and then one method descriptor. Each receives
    /// the typeMap passed in here, so every descriptor for ScoreSegment shares a single map.
    /// </summary>
    public class ScoreSegmentObjectDescriptor : global::IZ.Core.Api.Types.ZObjectDescriptor
    {
        public ScoreSegmentObjectDescriptor(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScoreSegment", "ScoreSegmentInput", typeof(global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment), false, false)
        {
            LoadProperty(new ScoreSegmentObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_SegmentIdx_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_PracticeScorePart_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Slug_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_ScorePartScore_Property(typeMap));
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
            // KeyId through Context carry the same names as the inherited members described for
            // ScorePlayableTrainingStep.
            LoadProperty(new ScoreSegmentObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ScoreSegmentObjectDescriptor_Context_Property(typeMap));
            // GetChunks is the only method registered, and it is loaded after every property.
            LoadMethod(new ScoreSegmentObjectDescriptor_GetChunks_Method(typeMap));
        }
    }
    /// <summary>
    /// Id is an inherited string, both settable and visible. Its setter goes through
    /// RequireReference rather than accepting any object.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Id_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScoreSegmentObjectDescriptor_Id_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "Id", "id", typeof(string), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        /// <summary>
        /// A non-ScoreSegment object hits the throw, which names its runtime type. A null o fails
        /// earlier, inside o.GetType(), with a plain NullReferenceException. Every getter in this
        /// file shares this behaviour.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Id;
        }

        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Id = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::System.String>(val, "Id");
        }
    }
    /// <summary>
    /// SegmentIdx is an int with base default 0. It is marked IsOutputIgnored yet remains settable.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_SegmentIdx_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScoreSegmentObjectDescriptor_SegmentIdx_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "SegmentIdx", "segmentIdx", typeof(int), 0, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).SegmentIdx;
        }

        /// <summary>
        /// (int)(val ?? 0) turns null into 0. A boxed long or uint fails the unboxing cast with
        /// InvalidCastException, so a value such as 2 must arrive as a boxed int.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).SegmentIdx = (int)(val ?? 0);
        }
    }
    /// <summary>
    /// ScorePartId is a settable string that is not flagged as ignored. ScorePart, the object
    /// version below, is ignored both ways.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_ScorePartId_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScoreSegmentObjectDescriptor_ScorePartId_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "ScorePartId", "scorePartId", typeof(string), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ScorePartId;
        }

        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ScorePartId = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::System.String>(val, "ScorePartId");
        }
    }
    /// <summary>
    /// ScorePart is ignored for input and output but keeps a setter. The object is therefore
    /// assigned only through SetValue, while the id travels as data.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_ScorePart_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScoreSegmentObjectDescriptor_ScorePart_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "ScorePart", "scorePart", typeof(global::Veldetro.Core.Songs.Scores.ScorePart), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ScorePart;
        }

        /// <summary>
        /// The ScorePart setter passes val through RequireReference&lt;ScorePart&gt;. No default is
        /// substituted for a null argument here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ScorePart = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
        }
    }
    /// <summary>
    /// PracticeScorePart shares ScorePart's type but has no SetValue override, so this descriptor
    /// can only read it. It is also ignored for input and output.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_PracticeScorePart_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScoreSegmentObjectDescriptor_PracticeScorePart_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "PracticeScorePart", "practiceScorePart", typeof(global::Veldetro.Core.Songs.Scores.ScorePart), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).PracticeScorePart;
        }
    }
    /// <summary>
    /// Slug is a settable string handled like ScorePartId, through RequireReference with its own
    /// property name.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_Slug_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScoreSegmentObjectDescriptor_Slug_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "Slug", "slug", typeof(string), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Slug;
        }

        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).Slug = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::System.String>(val, "Slug");
        }
    }
    /// <summary>
    /// ScorePartScoreId carries the id string of the segment's score. The resolved Score object has
    /// its own descriptor next.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_ScorePartScoreId_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScoreSegmentObjectDescriptor_ScorePartScoreId_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(string), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ScorePartScoreId;
        }

        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ScorePartScoreId = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::System.String>(val, "ScorePartScoreId");
        }
    }
    /// <summary>
    /// ScorePartScore is typed Score and, like ScorePart, is ignored both ways yet settable.
    /// </summary>
    public class ScoreSegmentObjectDescriptor_ScorePartScore_Property : global::IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public ScoreSegmentObjectDescriptor_ScorePartScore_Property(global::IZ.Core.Api.IZTypeMap typeMap) :
            base(typeMap, "ScorePartScore", "scorePartScore", typeof(global::Veldetro.Core.Songs.Scores.Score), null, new global::System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ScorePartScore;
        }

        /// <summary>
        /// The assigned score passes through RequireReference&lt;Score&gt;, labelled
        /// "ScorePartScore", before it is stored on the segment.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment ?? throw new global::System.NullReferenceException($"{o.GetType()} is not a ScoreSegment")).ScorePartScore = global::IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<global::Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
        }
    }
}
