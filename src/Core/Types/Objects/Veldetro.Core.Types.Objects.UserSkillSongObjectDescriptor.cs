/*
 * Describes UserSkillSong to the IZ API type map. The descriptor constructor registers one
 * property descriptor per exposed member and one method descriptor. Each property class passes an
 * API name, a camel-case name, a CLR type and a default to its base, then reads or writes that
 * member on a UserSkillSong. Value-type setters replace null with a fixed default before unboxing.
 * Reference setters go through ZTypeDescriptor.RequireReference, except Segment, which uses `as`.
 */
namespace Veldetro.Core.Types.Objects;

public class UserSkillSongObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
{
    /// <summary>
    /// Binds the CLR type UserSkillSong under the strings UserSkillSong and UserSkillSongInput,
    /// then loads thirty property descriptors and one method descriptor, each built with this same
    /// typeMap.
    /// </summary>
    public UserSkillSongObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserSkillSong", "UserSkillSongInput", typeof(Veldetro.Core.Skills.Levels.UserSkillSong), default, default, default) 
    {
        // Only the descriptors loaded here are registered by this constructor. A new property
        // class below also needs its own LoadProperty line to take part.
        LoadProperty(new UserSkillSongObjectDescriptor_PlayableIndex_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_ScorePartId_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_ScorePart_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_PlayableType_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_ScorePartScoreId_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_ScorePartScore_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Histories_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Measures_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Segments_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Segment_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_SkillId_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_UserId_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_User_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_InstrumentType_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_SkillName_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Skill_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_SkillMax_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_PracticeWeight_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Score_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Points_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_PlayCount_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_HoursPlayed_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_LastPlayedAt_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_CreatedAt_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_DecayedAt_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Uuid_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_EventProperties_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_EventTags_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Log_Property(typeMap));
        LoadProperty(new UserSkillSongObjectDescriptor_Context_Property(typeMap));
        // GetHistories is the only method descriptor loaded, and it is loaded after every
        // property.
        LoadMethod(new UserSkillSongObjectDescriptor_GetHistories_Method(typeMap));
    }
}

public class UserSkillSongObjectDescriptor_PlayableIndex_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// The default is written as 0L so that it boxes as Int64, matching typeof(long); a plain 0
    /// would box as Int32.
    /// </summary>
    public UserSkillSongObjectDescriptor_PlayableIndex_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PlayableIndex", "playableIndex", typeof(long), 0L, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        // IsSettable goes together with the SetValue override below. The read-only properties in
        // this file set neither.
        IsSettable = true;
    }

    public override object? GetValue(object o)
    {
        // Every accessor in this file uses the same cast-or-throw. A non-UserSkillSong throws
        // NullReferenceException with that type's name, and a null o throws from GetType() inside
        // the message.
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).PlayableIndex;
    }

    /// <summary>
    /// A null val stores 0. Any other val must be a boxed long exactly, because unboxing a boxed
    /// int to long throws InvalidCastException. For example, 5L stores 5 and null stores 0.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).PlayableIndex = (long)(val ?? 0L);
    }
}

public class UserSkillSongObjectDescriptor_ScorePartId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// Passes no default and an empty string set, as most properties in this file do.
    /// </summary>
    public UserSkillSongObjectDescriptor_ScorePartId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartId", "scorePartId", typeof(string), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).ScorePartId;
    }

    /// <summary>
    /// RequireReference receives the name "ScorePartId" along with the value. This setter assigns
    /// only ScorePartId and leaves the ScorePart object untouched.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).ScorePartId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
    }
}

public class UserSkillSongObjectDescriptor_ScorePart_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    public UserSkillSongObjectDescriptor_ScorePart_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePart", "scorePart", typeof(Veldetro.Core.Songs.Scores.ScorePart), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        // Marked IsOutputIgnored but still IsSettable with a SetValue override. That makes it
        // unlike the four ignored properties further down, which have no setter at all.
        IsOutputIgnored = true;
        IsSettable = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).ScorePart;
    }

    /// <summary>
    /// Assigns the ScorePart object only. ScorePartId is written by its own descriptor.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).ScorePart = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
    }
}

public class UserSkillSongObjectDescriptor_PlayableType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    public UserSkillSongObjectDescriptor_PlayableType_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PlayableType", "playableType", typeof(string), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        // Read-only. It sets both ignore flags and has neither IsSettable nor a SetValue override.
        // It is IsObservable with MetricName "playable_type", one of three metric names in this
        // file.
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsObservable = true;
        MetricName = "playable_type";
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).PlayableType;
    }
}

public class UserSkillSongObjectDescriptor_ScorePartScoreId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    public UserSkillSongObjectDescriptor_ScorePartScoreId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(string), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        // Settable like ScorePartId. The id and the Score object below are written by separate
        // descriptors.
        IsSettable = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).ScorePartScoreId;
    }

    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).ScorePartScoreId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
    }
}

public class UserSkillSongObjectDescriptor_ScorePartScore_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    public UserSkillSongObjectDescriptor_ScorePartScore_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof(Veldetro.Core.Songs.Scores.Score), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        // Follows the same pattern as ScorePart: IsOutputIgnored but settable, with the object
        // typed as Score rather than as a part.
        IsOutputIgnored = true;
        IsSettable = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).ScorePartScore;
    }

    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).ScorePartScore = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
    }
}

public class UserSkillSongObjectDescriptor_Histories_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// This is the only property here whose string set holds "History". The CLR type is a List of
    /// UserScoreHistory, so RequireReference in SetValue is given that same list type.
    /// </summary>
    public UserSkillSongObjectDescriptor_Histories_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Histories", "histories", typeof(System.Collections.Generic.List<Veldetro.Core.Grading.PracticePlanning.UserScoreHistory>), default, new System.Collections.Generic.HashSet<string?>() { "History" }, default, default) 
    {
        IsSettable = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Histories;
    }

    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Histories = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Grading.PracticePlanning.UserScoreHistory>>(val, "Histories");
    }
}

public class UserSkillSongObjectDescriptor_Measures_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// The element type is UserSkillSong itself, so measures carry the same members as the song
    /// that holds them. Segments below uses the same list type.
    /// </summary>
    public UserSkillSongObjectDescriptor_Measures_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Measures", "measures", typeof(System.Collections.Generic.List<Veldetro.Core.Skills.Levels.UserSkillSong>), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Measures;
    }

    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Measures = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Skills.Levels.UserSkillSong>>(val, "Measures");
    }
}

public class UserSkillSongObjectDescriptor_Segments_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// Holds the same CLR type as Measures, a List of UserSkillSong, under a different name.
    /// </summary>
    public UserSkillSongObjectDescriptor_Segments_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Segments", "segments", typeof(System.Collections.Generic.List<Veldetro.Core.Skills.Levels.UserSkillSong>), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Segments;
    }

    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Segments = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Skills.Levels.UserSkillSong>>(val, "Segments");
    }
}

public class UserSkillSongObjectDescriptor_Segment_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// This is the only property in this file that passes true as the last base argument instead of
    /// default.
    /// </summary>
    public UserSkillSongObjectDescriptor_Segment_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Segment", "segment", typeof(Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment), default, new System.Collections.Generic.HashSet<string?>(), default, true) 
    {
        IsSettable = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Segment;
    }

    /// <summary>
    /// Uses `as` rather than RequireReference. Null, or a value that is not a ScoreSegment, stores
    /// null, so Segment can be cleared through this setter.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Segment = val as Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment;
    }
}

public class UserSkillSongObjectDescriptor_SkillId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    public UserSkillSongObjectDescriptor_SkillId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SkillId", "skillId", typeof(string), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        // Read-only and ignored both ways, like PlayableType, but with no metric.
        IsInputIgnored = true;
        IsOutputIgnored = true;
        // IsInherited is set on SkillId and on every property class after it in this file. None of
        // the classes before it set it.
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).SkillId;
    }
}

public class UserSkillSongObjectDescriptor_UserId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// Its string set holds both "Full" and "Owner". Only three other properties here, Histories,
    /// InstrumentType and CreatedAt, have non-empty sets.
    /// </summary>
    public UserSkillSongObjectDescriptor_UserId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), default, new System.Collections.Generic.HashSet<string?>() { "Full", "Owner" }, default, default) 
    {
        IsSettable = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).UserId;
    }

    /// <summary>
    /// The string id and the TuneUser object in User are written by separate descriptors, and this
    /// setter touches only UserId.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).UserId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "UserId");
    }
}

public class UserSkillSongObjectDescriptor_User_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// Typed as TuneUser and settable. Its string set is empty, unlike UserId's.
    /// </summary>
    public UserSkillSongObjectDescriptor_User_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(Veldetro.Core.Users.TuneUser), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).User;
    }

    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).User = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Users.TuneUser>(val, "User");
    }
}

public class UserSkillSongObjectDescriptor_InstrumentType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// Its string set is {"Full"}. It is IsObservable with MetricName "instrument".
    /// </summary>
    public UserSkillSongObjectDescriptor_InstrumentType_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstrumentType", "instrumentType", typeof(Veldetro.Core.Songs.InstrumentType), default, new System.Collections.Generic.HashSet<string?>() { "Full" }, default, default) 
    {
        IsSettable = true;
        IsInherited = true;
        IsObservable = true;
        MetricName = "instrument";
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).InstrumentType;
    }

    /// <summary>
    /// A null val stores InstrumentType.Unknown. Any other val is unboxed directly to
    /// InstrumentType.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).InstrumentType = (Veldetro.Core.Songs.InstrumentType)(val ?? Veldetro.Core.Songs.InstrumentType.Unknown);
    }
}

public class UserSkillSongObjectDescriptor_SkillName_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    public UserSkillSongObjectDescriptor_SkillName_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SkillName", "skillName", typeof(string), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        // Read-only, ignored both ways and inherited. It is IsObservable with MetricName
        // "skill_name".
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
        IsObservable = true;
        MetricName = "skill_name";
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).SkillName;
    }
}

public class UserSkillSongObjectDescriptor_Skill_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// The default argument is `default` rather than a named level, while SetValue below maps null
    /// to TotalBeginner.
    /// </summary>
    public UserSkillSongObjectDescriptor_Skill_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Skill", "skill", typeof(Veldetro.Core.Skills.Levels.SkillLevel), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Skill;
    }

    /// <summary>
    /// A null val stores SkillLevel.TotalBeginner. For example, a client that sends no value resets
    /// Skill to TotalBeginner rather than leaving it unchanged.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Skill = (Veldetro.Core.Skills.Levels.SkillLevel)(val ?? Veldetro.Core.Skills.Levels.SkillLevel.TotalBeginner);
    }
}

public class UserSkillSongObjectDescriptor_SkillMax_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// Shares the SkillLevel type and the null handling of Skill. The two members are written
    /// independently.
    /// </summary>
    public UserSkillSongObjectDescriptor_SkillMax_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SkillMax", "skillMax", typeof(Veldetro.Core.Skills.Levels.SkillLevel), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).SkillMax;
    }

    /// <summary>
    /// A null val stores TotalBeginner, as in Skill. Nothing here checks SkillMax against Skill.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).SkillMax = (Veldetro.Core.Skills.Levels.SkillLevel)(val ?? Veldetro.Core.Skills.Levels.SkillLevel.TotalBeginner);
    }
}

public class UserSkillSongObjectDescriptor_PracticeWeight_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// Read-only and ignored both ways. The default 0 is an int literal, matching typeof(int).
    /// </summary>
    public UserSkillSongObjectDescriptor_PracticeWeight_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PracticeWeight", "practiceWeight", typeof(int), 0, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).PracticeWeight;
    }
}

public class UserSkillSongObjectDescriptor_Score_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// The default is written as (short)0 so that it boxes as Int16 to match typeof(short); a bare
    /// 0 would box as Int32.
    /// </summary>
    public UserSkillSongObjectDescriptor_Score_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(short), (short)0, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Score;
    }

    /// <summary>
    /// Unboxing needs a boxed short. A boxed int such as 90 throws InvalidCastException, while null
    /// stores 0.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Score = (short)(val ?? (short)0);
    }
}

public class UserSkillSongObjectDescriptor_Points_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// The default 0UL boxes as UInt64 to match typeof(ulong).
    /// </summary>
    public UserSkillSongObjectDescriptor_Points_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Points", "points", typeof(ulong), 0UL, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Points;
    }

    /// <summary>
    /// A null val stores 0. Any other val must be a boxed ulong; a boxed long or int throws
    /// InvalidCastException on unboxing.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).Points = (ulong)(val ?? 0UL);
    }
}

public class UserSkillSongObjectDescriptor_PlayCount_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// Settable int with default 0. Unlike PracticeWeight, it is not input- or output-ignored.
    /// </summary>
    public UserSkillSongObjectDescriptor_PlayCount_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PlayCount", "playCount", typeof(int), 0, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).PlayCount;
    }

    /// <summary>
    /// A null val stores 0. Any other val must be a boxed int.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).PlayCount = (int)(val ?? 0);
    }
}

public class UserSkillSongObjectDescriptor_HoursPlayed_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    public UserSkillSongObjectDescriptor_HoursPlayed_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "HoursPlayed", "hoursPlayed", typeof(double), 0d, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
        IsInherited = true;
        // IsObservable without a MetricName, unlike the other three observable properties in this
        // file.
        IsObservable = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).HoursPlayed;
    }

    /// <summary>
    /// A null val stores 0d. Any other val must be a boxed double, so a boxed int such as 2 throws
    /// InvalidCastException instead of becoming 2.0.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).HoursPlayed = (double)(val ?? 0d);
    }
}

public class UserSkillSongObjectDescriptor_LastPlayedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// The default argument is `default`, with no explicit DateTime value.
    /// </summary>
    public UserSkillSongObjectDescriptor_LastPlayedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LastPlayedAt", "lastPlayedAt", typeof(System.DateTime), default, new System.Collections.Generic.HashSet<string?>(), default, default) 
    {
        IsSettable = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).LastPlayedAt;
    }

    /// <summary>
    /// A null val stores default(DateTime), which equals DateTime.MinValue with Kind Unspecified.
    /// Any other val must be a boxed DateTime.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).LastPlayedAt = (System.DateTime)(val ?? default(System.DateTime));
    }
}

public class UserSkillSongObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
    /// <summary>
    /// Its string set is {"Full"}, the same as InstrumentType's.
    /// </summary>
    public UserSkillSongObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(System.DateTime), default, new System.Collections.Generic.HashSet<string?>() { "Full" }, default, default) 
    {
        IsSettable = true;
        IsInherited = true;
    }

    public override object? GetValue(object o)
    {
        return (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).CreatedAt;
    }

    /// <summary>
    /// A null val stores default(DateTime), as in LastPlayedAt.
    /// </summary>
    public override void SetValue(object o, object? val)
    {
        (o as Veldetro.Core.Skills.Levels.UserSkillSong ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSong")).CreatedAt = (System.DateTime)(val ?? default(System.DateTime));
    }
}
