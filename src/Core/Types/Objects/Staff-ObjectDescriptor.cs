/*
 * Registers Staff and StaffBracket with the IZ type system and describes several Staff properties.
 * The Staff descriptor's constructor builds one property descriptor per exposed member, each from
 * the same type map, and then registers the GetMeasures method descriptor. Each property class
 * casts its target to Staff, throws NullReferenceException when the target is anything else, and
 * then reads or writes one member. Measures and Bracket are writable. The tempo, event, note,
 * octave and beat members are ignored for input and output and have no setter.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// StaffBracket is registered under the same name for both name arguments and loads no
    /// properties or methods.
    /// </summary>
    public class StaffBracketObjectDescriptor : ZObjectDescriptor
    {
        public StaffBracketObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "StaffBracket", "StaffBracket", typeof(StaffBracket), false, true, (byte)0)
        {
        }
    }

    /// <summary>
    /// Staff is registered with "StaffInput" as its second name, unlike StaffBracket, which repeats
    /// its own name.
    /// </summary>
    public class StaffObjectDescriptor : ZObjectDescriptor
    {
        public StaffObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "Staff", "StaffInput", typeof(Staff), false, false, (byte)0)
        {
            // Twenty-one property descriptors are loaded here, each constructed from the
            // constructor's typeMap.
            LoadProperty(new StaffObjectDescriptor_Measures_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_Tempos_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_Events_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_Notes_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_Bracket_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_OctaveAverage_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new StaffObjectDescriptor_Context_Property(typeMap));

            // GetMeasures is the only method descriptor the Staff descriptor registers.
            LoadMethod(new StaffObjectDescriptor_GetMeasures_Method(typeMap));
        }
    }

    /// <summary>
    /// Measures is a List&lt;Measure&gt; whose tag set holds "Score", whereas every other tag set
    /// in this file is empty.
    /// </summary>
    public class StaffObjectDescriptor_Measures_Property : ZPropertyDescriptor
    {
        public StaffObjectDescriptor_Measures_Property(IZTypeMap typeMap) : base(typeMap, 
            "Measures", "measures", typeof(List<Measure>), null, new HashSet<string>(){"Score"}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).Measures;
        }
        
        /// <summary>
        /// The replacement list goes through RequireReference with the name "Measures", rather than
        /// an as-cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).Measures = ZTypeDescriptor.RequireReference<List<Measure>>(val, "Measures");
        }
    }

    /// <summary>
    /// Tempos is exposed only for reading. It is ignored for input and output and has no SetValue
    /// override.
    /// </summary>
    public class StaffObjectDescriptor_Tempos_Property : ZPropertyDescriptor
    {
        public StaffObjectDescriptor_Tempos_Property(IZTypeMap typeMap) : base(typeMap, "Tempos", 
            "tempos", typeof(List<ScoreTempo>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).Tempos;
        }
    }

    /// <summary>
    /// Events is a list of Mark values, read-only and ignored for input and output like Tempos.
    /// </summary>
    public class StaffObjectDescriptor_Events_Property : ZPropertyDescriptor
    {
        public StaffObjectDescriptor_Events_Property(IZTypeMap typeMap) : base(typeMap, "Events", 
            "events", typeof(List<Mark>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).Events;
        }
    }

    /// <summary>
    /// Notes is a read-only List&lt;Note&gt; that is ignored for input and output.
    /// </summary>
    public class StaffObjectDescriptor_Notes_Property : ZPropertyDescriptor
    {
        public StaffObjectDescriptor_Notes_Property(IZTypeMap typeMap) : base(typeMap, "Notes", 
            "notes", typeof(List<Note>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).Notes;
        }
    }

    /// <summary>
    /// Bracket is a settable StaffBracket with a null default.
    /// </summary>
    public class StaffObjectDescriptor_Bracket_Property : ZPropertyDescriptor
    {
        public StaffObjectDescriptor_Bracket_Property(IZTypeMap typeMap) : base(typeMap, "Bracket", 
            "bracket", typeof(StaffBracket), null, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).Bracket;
        }
        
        /// <summary>
        /// A null value falls back to StaffBracket.None before the unboxing cast. Any non-null
        /// value must unbox to StaffBracket.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).Bracket = (StaffBracket)(val ?? StaffBracket.None);
        }
    }

    /// <summary>
    /// OctaveAverage is a short whose default is written as (short)0, so the boxed default matches
    /// typeof(short). It is read-only and ignored for input and output.
    /// </summary>
    public class StaffObjectDescriptor_OctaveAverage_Property : ZPropertyDescriptor
    {
        public StaffObjectDescriptor_OctaveAverage_Property(IZTypeMap typeMap) : base(typeMap, 
            "OctaveAverage", "octaveAverage", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).OctaveAverage;
        }
    }

    /// <summary>
    /// BeatDuration uses a 0L default so the boxed default is a long, matching typeof(long). A
    /// plain 0 would box as an int.
    /// </summary>
    public class StaffObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        public StaffObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(typeMap, 
            "BeatDuration", "beatDuration", typeof(long), 0L, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).BeatDuration;
        }
    }

    /// <summary>
    /// BeatNumber mirrors BeatDuration: a long with a 0L default, no setter, and ignored for input
    /// and output.
    /// </summary>
    public class StaffObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        public StaffObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(typeMap, 
            "BeatNumber", "beatNumber", typeof(long), 0L, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Staff ?? throw new NullReferenceException($"{o.GetType()} is not a Staff")).BeatNumber;
        }
    }
}
