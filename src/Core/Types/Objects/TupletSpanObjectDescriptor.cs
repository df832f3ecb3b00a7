using System.Collections.Generic;
using IZ.Core;
using System.Text.Json.Serialization;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;


#nullable enable
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8604

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the ScorePartScoreId property of TupletSpan; it is settable, inherited and
    /// included only in the "Full" view.
    /// </summary>
    public class TupletSpanObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(string), null,
            new HashSet<string?> {"Full"},
            null,
            false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            // A null or non-TupletSpan target throws NullReferenceException here, so a mismatched
            // target fails loudly instead of reading from the wrong type.
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).ScorePartScoreId;
        }
        public override void SetValue(object o, object? val)
        {
            (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).ScorePartScoreId = RequireReference<string>(val, nameof(TupletSpan.ScorePartScoreId));
        }
        
    }
    

    /// <summary>
    /// The ScorePartScore object itself is hidden on both input and output and has an empty view
    /// set; only its id travels through the API.
    /// </summary>
    public class TupletSpanObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof(Score), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).ScorePartScore;
        }
        public override void SetValue(object o, object? val)
        {
            (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).ScorePartScore = RequireReference<Score>(val, nameof(TupletSpan.ScorePartScore));
        }
        
    }
    

    /// <summary>
    /// ParentUuid follows the same shape as ScorePartScoreId: settable, inherited, and included
    /// only in the "Full" view.
    /// </summary>
    public class TupletSpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(typeMap, "ParentUuid", "parentUuid", typeof(string), null,
            new HashSet<string?> {"Full"},
            null,
            false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).ParentUuid;
        }
        public override void SetValue(object o, object? val)
        {
            (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).ParentUuid = RequireReference<string>(val, nameof(TupletSpan.ParentUuid));
        }
        
    }
    

    /// <summary>
    /// KeyId is the only TupletSpan property passed true as the last constructor argument; it is
    /// hidden both ways and has no setter, so it is read-only through this descriptor.
    /// </summary>
    public class TupletSpanObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null,
            new HashSet<string?>(),
            null,
            true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).KeyId;
        }
        
    }
    

    /// <summary>
    /// ItemId is a long with a default of 0L, unlike the string-typed ItemId on UserAchievement.
    /// </summary>
    public class TupletSpanObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(long), 0L,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).ItemId;
        }
        
    }
    

    /// <summary>
    /// Uuid has no setter here, so API input cannot assign it.
    /// </summary>
    public class TupletSpanObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).Uuid;
        }
        
    }
    

    /// <summary>
    /// EventProperties and EventTags are hidden both ways and read-only; they are exposed only
    /// through GetValue.
    /// </summary>
    public class TupletSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object?>), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).EventProperties;
        }
        
    }
    

    public class TupletSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object?>), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).EventTags;
        }
        
    }
    

    /// <summary>
    /// The logger is hidden both ways and has no setter.
    /// </summary>
    public class TupletSpanObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).Log;
        }
        
    }
    

    /// <summary>
    /// Context is hidden from API input and output, yet settable, so the framework can attach a
    /// context without a client ever sending one.
    /// </summary>
    public class TupletSpanObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null,
            new HashSet<string?>(),
            null,
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object? GetValue(object o)
        {
            return (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).Context;
        }
        public override void SetValue(object o, object? val)
        {
            (o as TupletSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a TupletSpan")).Context = RequireReference<IZContext>(val, nameof(TupletSpan.Context));
        }
        
    }
    

	// Repeats what SongObjectsDescriptors.cs declares in full; that copy is built.
#if DUPLICATE
	/// <summary>
	/// Registers TupletSpan under the output name "TupletSpan" and the input name
	/// "TupletSpanInput", with no methods.
	/// </summary>
	public class TupletSpanObjectDescriptor : ZObjectDescriptor
	{
    	public TupletSpanObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "TupletSpan", "TupletSpanInput",  
    	    typeof(TupletSpan),
    	    false,
    	    false,
    	    0)
    	{
            // Properties are loaded in this order; if LoadProperty keeps insertion order,
            // reordering these lines changes how they are listed.
            LoadProperty(new TupletSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new TupletSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new TupletSpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new TupletSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new TupletSpanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new TupletSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new TupletSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new TupletSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new TupletSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new TupletSpanObjectDescriptor_Context_Property(typeMap));

    	}
    }
#endif
}
