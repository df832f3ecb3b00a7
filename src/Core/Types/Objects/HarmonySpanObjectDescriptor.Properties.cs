using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
#if UNITY
#endif
namespace Veldetro.Core.Types.Objects
{
    public class HarmonySpanObjectDescriptor_Root_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Root_Property(IZTypeMap typeMap): base(typeMap, "Root", "root", typeof(Veldetro.Core.Skills.Chords.Chord), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Root;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Root = val as Veldetro.Core.Skills.Chords.Chord;
        }
    }
    public class HarmonySpanObjectDescriptor_RootHarmony_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_RootHarmony_Property(IZTypeMap typeMap): base(typeMap, "RootHarmony", "rootHarmony", typeof(Veldetro.Core.Skills.Chords.IChord), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).RootHarmony;
        }
    }
    public class HarmonySpanObjectDescriptor_Bass_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Bass_Property(IZTypeMap typeMap): base(typeMap, "Bass", "bass", typeof(Veldetro.Core.Skills.Chords.Chord), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Bass;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Bass = val as Veldetro.Core.Skills.Chords.Chord;
        }
    }
    public class HarmonySpanObjectDescriptor_BassHarmony_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_BassHarmony_Property(IZTypeMap typeMap): base(typeMap, "BassHarmony", "bassHarmony", typeof(Veldetro.Core.Skills.Chords.IChord), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).BassHarmony;
        }
    }
    public class HarmonySpanObjectDescriptor_HarmonicAlterations_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_HarmonicAlterations_Property(IZTypeMap typeMap): base(typeMap, "HarmonicAlterations", "harmonicAlterations", typeof(List<Veldetro.Core.Skills.Chords.HarmonicAlteration>), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).HarmonicAlterations;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).HarmonicAlterations = ZTypeDescriptor.RequireReference<List<Veldetro.Core.Skills.Chords.HarmonicAlteration>>(val, "HarmonicAlterations");
        }
    }
    public class HarmonySpanObjectDescriptor_DisplayText_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_DisplayText_Property(IZTypeMap typeMap): base(typeMap, "DisplayText", "displayText", typeof(System.String), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).DisplayText;
        }
    }
    public class HarmonySpanObjectDescriptor_Discriminator_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Discriminator_Property(IZTypeMap typeMap): base(typeMap, "Discriminator", "discriminator", typeof(System.String), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Discriminator;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Discriminator = ZTypeDescriptor.RequireReference<System.String>(val, "Discriminator");
        }
    }
    public class HarmonySpanObjectDescriptor_SubType_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_SubType_Property(IZTypeMap typeMap): base(typeMap, "SubType", "subType", typeof(System.UInt32), (object)0u, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).SubType;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).SubType = (System.UInt32)(val ?? 0u);
        }
    }
    public class HarmonySpanObjectDescriptor_StaffIds_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_StaffIds_Property(IZTypeMap typeMap): base(typeMap, "StaffIds", "staffIds", typeof(List<ushort>), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).StaffIds;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).StaffIds = ZTypeDescriptor.RequireReference<List<System.UInt16>>(val, "StaffIds");
        }
    }
    public class HarmonySpanObjectDescriptor_Staves_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Staves_Property(IZTypeMap typeMap): base(typeMap, "Staves", "staves", typeof(System.String), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Staves;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Staves = val as System.String;
        }
    }
    public class HarmonySpanObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap): base(typeMap, "BeatNumber", "beatNumber", typeof(System.Int64), (object)0L, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).BeatNumber;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).BeatNumber = (System.Int64)(val ?? 0L);
        }
    }
    public class HarmonySpanObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap): base(typeMap, "BeatDuration", "beatDuration", typeof(System.Int64), (object)0L, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).BeatDuration;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).BeatDuration = (System.Int64)(val ?? 0L);
        }
    }
    public class HarmonySpanObjectDescriptor_Number_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Number_Property(IZTypeMap typeMap): base(typeMap, "Number", "number", typeof(System.UInt32?), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Number;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Number = val as System.UInt32?;
        }
    }
    public class HarmonySpanObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Flags_Property(IZTypeMap typeMap): base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Songs.Scores.Spans.SpanFlag), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Flags;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Flags = (Veldetro.Core.Songs.Scores.Spans.SpanFlag)(val ?? Veldetro.Core.Songs.Scores.Spans.SpanFlag.None);
        }
    }
    public class HarmonySpanObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_FlagVal_Property(IZTypeMap typeMap): base(typeMap, "FlagVal", "flagVal", typeof(System.UInt64), (object)0ul, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).FlagVal;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).FlagVal = (System.UInt64)(val ?? 0ul);
        }
    }
    public class HarmonySpanObjectDescriptor_Text_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Text_Property(IZTypeMap typeMap): base(typeMap, "Text", "text", typeof(System.String), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Text;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Text = val as System.String;
        }
    }
    public class HarmonySpanObjectDescriptor_Color_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Color_Property(IZTypeMap typeMap): base(typeMap, "Color", "color", typeof(System.String), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Color;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Color = val as System.String;
        }
    }
    public class HarmonySpanObjectDescriptor_Voice_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Voice_Property(IZTypeMap typeMap): base(typeMap, "Voice", "voice", typeof(System.UInt16?), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Voice;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Voice = val as System.UInt16?;
        }
    }
    public class HarmonySpanObjectDescriptor_Val1_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Val1_Property(IZTypeMap typeMap): base(typeMap, "Val1", "val1", typeof(System.Int64?), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Val1;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Val1 = val as System.Int64?;
        }
    }
    public class HarmonySpanObjectDescriptor_Val2_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Val2_Property(IZTypeMap typeMap): base(typeMap, "Val2", "val2", typeof(System.Int64?), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Val2;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Val2 = val as System.Int64?;
        }
    }
    public class HarmonySpanObjectDescriptor_StartId_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_StartId_Property(IZTypeMap typeMap): base(typeMap, "StartId", "startId", typeof(System.String), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).StartId;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).StartId = val as System.String;
        }
    }
    public class HarmonySpanObjectDescriptor_StopId_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_StopId_Property(IZTypeMap typeMap): base(typeMap, "StopId", "stopId", typeof(System.String), (object)null, new HashSet<string>(), (IApiAuthorize)null, true)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).StopId;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).StopId = val as System.String;
        }
    }
    public class HarmonySpanObjectDescriptor_FontFace_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap): base(typeMap, "FontFace", "fontFace", typeof(Veldetro.Core.Engraving.Engravings.Utils.EngravingFontFace), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).FontFace;
        }
    }
    public class HarmonySpanObjectDescriptor_TypeName_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_TypeName_Property(IZTypeMap typeMap): base(typeMap, "TypeName", "typeName", typeof(System.String), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).TypeName;
        }
    }
    public class HarmonySpanObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_Id_Property(IZTypeMap typeMap): base(typeMap, "Id", "id", typeof(System.Int64), (object)0L, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Id;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).Id = (System.Int64)(val ?? 0L);
        }
    }
    public class HarmonySpanObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap): base(typeMap, "ScorePartId", "scorePartId", typeof(System.String), (object)null, new HashSet<string>{"Full"}, (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ScorePartId;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ScorePartId = ZTypeDescriptor.RequireReference<System.String>(val, "ScorePartId");
        }
    }
    public class HarmonySpanObjectDescriptor_ScorePart_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_ScorePart_Property(IZTypeMap typeMap): base(typeMap, "ScorePart", "scorePart", typeof(Veldetro.Core.Songs.Scores.ScorePart), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ScorePart;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ScorePart = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
        }
    }
    public class HarmonySpanObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap): base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(System.String), (object)null, new HashSet<string>{"Full"}, (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ScorePartScoreId;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ScorePartScoreId = ZTypeDescriptor.RequireReference<System.String>(val, "ScorePartScoreId");
        }
    }
    public class HarmonySpanObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap): base(typeMap, "ScorePartScore", "scorePartScore", typeof(Veldetro.Core.Songs.Scores.Score), (object)null, new HashSet<string>(), (IApiAuthorize)null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ScorePartScore;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ScorePartScore = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
        }
    }
    public class HarmonySpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
    {
        public HarmonySpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap): base(typeMap, "ParentUuid", "parentUuid", typeof(System.String), (object)null, new HashSet<string>{"Full"}, (IApiAuthorize)null, false)
        {
            IsSettable = true;
            IsInherited  = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ParentUuid;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.HarmonySpan ?? throw new NullReferenceException($"{o.GetType()} is not a HarmonySpan")).ParentUuid = ZTypeDescriptor.RequireReference<System.String>(val, "ParentUuid");
        }
    }
}
