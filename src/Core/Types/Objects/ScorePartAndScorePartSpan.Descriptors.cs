/*
 * Exposes members of ScorePart and ScorePartSpan to the IZ API layer through one small descriptor
 * class per member, and each class calls its member directly through a typed cast. Each method
 * descriptor registers a parameterless query with a fixed name and return type. Its Invoke casts
 * the target to ScorePart and forwards to the matching method. ScorePartSpanObjectDescriptor
 * describes the span type and its eleven subtypes, which are told apart by the Discriminator
 * property, and it loads one property descriptor per member. Each property descriptor casts the
 * object to ScorePartSpan to read or write that member, and it maps null or wrongly typed input
 * according to the member's type. Every constructor hands the shared IZTypeMap to its base class.
 */
namespace Veldetro.Core.Types.Objects
{
    using System;
    using System.Collections.Generic;
    using IZ.Core.Api;
    using IZ.Core.Api.Types;
    using IZ.Core.Contexts;
    using IZ.Core.Data.Attributes;
    using Veldetro.Core;
    using Veldetro.Core.Files;
    using Veldetro.Core.Grading.Training.Trainers;
    using Veldetro.Core.Songs.Scores;
    using Veldetro.Core.Songs.Scores.Changes;
    using Veldetro.Core.Songs.Scores.Spans;
    using Veldetro.Core.WebPages;

    /// <summary>
    /// Registers ScorePart.GetSegments as a query that returns ScoreSegment[]. The GetSpans,
    /// GetTempos and GetKeys descriptors below have the same shape and also pass false as the last
    /// constructor argument. The three descriptors that return a single object pass true there
    /// instead.
    /// </summary>
    public class ScorePartObjectDescriptor_GetSegments_Method : ZMethodDescriptor
    {
        /// <summary>
        /// The base arguments, in order, are: the type map, the exposed name, Query, an empty
        /// parameter list, the declared return type, a tag set holding "Score", null, and a flag.
        /// The list and set are created new for each instance, so no two descriptors share these
        /// collections. The typeof is a literal the compiler does not check against GetSegments, so
        /// it must be updated by hand if that method's return type changes.
        /// </summary>
        public ScorePartObjectDescriptor_GetSegments_Method(IZTypeMap typeMap) : base(typeMap, "GetSegments", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Veldetro.Core.Songs.Scores.Segmentation.ScoreSegment[]), new HashSet<String> { "Score" }, null, false)
        {
            
        }

        /// <summary>
        /// Because the code uses as followed by ?? throw, a null target and a target of another
        /// type both end in NullReferenceException, not InvalidCastException. The message names the
        /// runtime type of o, and names none when o is null. context and args are never read, which
        /// matches the empty parameter list declared above.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as Veldetro.Core.Songs.Scores.ScorePart ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePart"}")).GetSegments();
        }
    }

    /// <summary>
    /// Registers ScorePart.GetTrainingPlan as a parameterless query whose declared result is a
    /// ScorePartTrainingPlan. It uses the same "Score" tag and a true final flag.
    /// </summary>
    public class ScorePartObjectDescriptor_GetTrainingPlan_Method : ZMethodDescriptor
    {
        public ScorePartObjectDescriptor_GetTrainingPlan_Method(IZTypeMap typeMap) : base(typeMap, "GetTrainingPlan", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan), new HashSet<String> { "Score" }, null, true)
        {
            
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            // Uses the same cast-and-forward steps as GetSegments. Whatever GetTrainingPlan
            // returns, including null, goes back to the caller unchanged.
            return (o as Veldetro.Core.Songs.Scores.ScorePart ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePart"}")).GetTrainingPlan();
        }
    }

    /// <summary>
    /// Registers ScorePart.GetCoverImageFile as a parameterless query declared to return a
    /// DataFile. The result is whatever the ScorePart method produces, with nothing wrapped or
    /// checked here.
    /// </summary>
    public class ScorePartObjectDescriptor_GetCoverImageFile_Method : ZMethodDescriptor
    {
        public ScorePartObjectDescriptor_GetCoverImageFile_Method(IZTypeMap typeMap) : base(typeMap, "GetCoverImageFile", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Veldetro.Core.Files.DataFile), new HashSet<String> { "Score" }, null, true)
        {
            
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            // A target that is not a ScorePart fails before GetCoverImageFile is reached. So no
            // side effect of that method can run for a wrong target.
            return (o as Veldetro.Core.Songs.Scores.ScorePart ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePart"}")).GetCoverImageFile();
        }
    }

    /// <summary>
    /// Registers ScorePart.GetPage as a query declared to return WebPageContent. This is the only
    /// descriptor in the file whose tag set holds "Full" rather than "Score".
    /// </summary>
    public class ScorePartObjectDescriptor_GetPage_Method : ZMethodDescriptor
    {
        public ScorePartObjectDescriptor_GetPage_Method(IZTypeMap typeMap) : base(typeMap, "GetPage", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Veldetro.Core.WebPages.WebPageContent), new HashSet<String> { "Full" }, null, true)
        {
            
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            // The arguments passed to Invoke are ignored, so GetPage is always called with no
            // input beyond the ScorePart itself.
            return (o as Veldetro.Core.Songs.Scores.ScorePart ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePart"}")).GetPage();
        }
    }

    /// <summary>
    /// Registers ScorePart.GetSpans, which returns ScorePartSpan[]. That element type is described
    /// by ScorePartSpanObjectDescriptor further down, so the array's items are read through the
    /// property descriptors registered there.
    /// </summary>
    public class ScorePartObjectDescriptor_GetSpans_Method : ZMethodDescriptor
    {
        public ScorePartObjectDescriptor_GetSpans_Method(IZTypeMap typeMap) : base(typeMap, "GetSpans", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Veldetro.Core.Songs.Scores.Spans.ScorePartSpan[]), new HashSet<String> { "Score" }, null, false)
        {
            
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            // The array from GetSpans is returned as is. Any filtering or ordering comes from
            // ScorePart, not from this descriptor.
            return (o as Veldetro.Core.Songs.Scores.ScorePart ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePart"}")).GetSpans();
        }
    }

    /// <summary>
    /// Registers ScorePart.GetTempos as a query returning ScoreTempo[], with the "Score" tag and a
    /// false final flag like the other array-returning queries.
    /// </summary>
    public class ScorePartObjectDescriptor_GetTempos_Method : ZMethodDescriptor
    {
        public ScorePartObjectDescriptor_GetTempos_Method(IZTypeMap typeMap) : base(typeMap, "GetTempos", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Veldetro.Core.Songs.Scores.Changes.ScoreTempo[]), new HashSet<String> { "Score" }, null, false)
        {
            
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as Veldetro.Core.Songs.Scores.ScorePart ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePart"}")).GetTempos();
        }
    }

    /// <summary>
    /// Registers ScorePart.GetKeys as a query returning ScoreKey[]. Apart from the name and return
    /// type, it is set up the same way as GetTempos.
    /// </summary>
    public class ScorePartObjectDescriptor_GetKeys_Method : ZMethodDescriptor
    {
        public ScorePartObjectDescriptor_GetKeys_Method(IZTypeMap typeMap) : base(typeMap, "GetKeys", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Veldetro.Core.Songs.Scores.Changes.ScoreKey[]), new HashSet<String> { "Score" }, null, false)
        {
            
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as Veldetro.Core.Songs.Scores.ScorePart ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePart"}")).GetKeys();
        }
    }

    /// <summary>
    /// Describes ScorePartSpan as a polymorphic object type. It names the concrete subclasses,
    /// names the property that tells them apart, and loads the descriptor for each exposed member.
    /// </summary>
    public class ScorePartSpanObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Passes two names, ScorePartSpan and ScorePartSpanInput, then the CLR type, two false
        /// flags and a default last argument. All subtype and property setup happens after the base
        /// constructor has run.
        /// </summary>
        public ScorePartSpanObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "ScorePartSpan", "ScorePartSpanInput", typeof(Veldetro.Core.Songs.Scores.Spans.ScorePartSpan), false, false, default)
        {
            // This string must match the name given to
            // ScorePartSpanObjectDescriptor_Discriminator_Property, which is also "Discriminator".
            // Keep the two equal if either is renamed.
            PolymorphicDiscriminatorName = "Discriminator";
            // Lists eleven span subclasses. A new ScorePartSpan subclass does not appear among
            // these polymorphic types until it is added to this list.
            PolymorphicTypes = new List<Type>
            {
                typeof(Veldetro.Core.Songs.Scores.Spans.DynamicsSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.JumpSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.LyricSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.MeasureSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.OctaveSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.PedalSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.SlipSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.TransposeSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.TupletSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.WordsSpan),
                typeof(Veldetro.Core.Songs.Scores.Spans.HarmonySpan)
            };
            

            // Loads 32 property descriptors in a fixed order. Each one is constructed here with
            // the same typeMap that was passed to this descriptor.
            LoadProperty(new ScorePartSpanObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_SubType_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_StaffIds_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Staves_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Number_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Color_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Val1_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Val2_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_StopId_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_DisplayText_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_FontFace_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_TypeName_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ScorePartSpanObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Exposes the Discriminator string, which has a null default, no tags and a false final flag.
    /// In this file, the other string properties with a false flag are read-only or use
    /// RequireReference, while the ones with a true flag accept null through a plain as-cast.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Discriminator_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Discriminator_Property(IZTypeMap typeMap) : base(typeMap, "Discriminator", "discriminator", typeof(String), null, new HashSet<String>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Discriminator;
        }

        /// <summary>
        /// Unlike the as String cast used by Staves, Text and similar properties, the value goes
        /// through ZTypeDescriptor.RequireReference together with the property name. Any null or
        /// type check therefore comes from that helper.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Discriminator = ZTypeDescriptor.RequireReference<String>(val, "Discriminator");
        }
    }

    /// <summary>
    /// Exposes SubType as a UInt32 with 0u as the default given to the base class.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_SubType_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_SubType_Property(IZTypeMap typeMap) : base(typeMap, "SubType", "subType", typeof(UInt32), 0u, new HashSet<String>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).SubType;
        }

        /// <summary>
        /// A null value becomes 0u. A non-null value must be a boxed UInt32 exactly: unboxing a
        /// boxed Int32 5 or Int64 5 to UInt32 throws InvalidCastException, even though the number
        /// would fit.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).SubType = (UInt32) (val ?? 0u);
        }
    }

    /// <summary>
    /// Exposes StaffIds as a List&lt;UInt16&gt; with a null default. Like Discriminator, it has a
    /// false final flag and a setter that goes through RequireReference.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_StaffIds_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_StaffIds_Property(IZTypeMap typeMap) : base(typeMap, "StaffIds", "staffIds", typeof(List<UInt16>), null, new HashSet<String>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).StaffIds;
        }

        /// <summary>
        /// The value must already be a List&lt;UInt16&gt;, and it is checked by RequireReference
        /// under the name "StaffIds". A List&lt;Int32&gt; or an array of UInt16 is not converted
        /// here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).StaffIds = ZTypeDescriptor.RequireReference<List<UInt16>>(val, "StaffIds");
        }
    }

    /// <summary>
    /// Exposes Staves as a string with a true final flag. Its setter accepts null and simply stores
    /// it.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Staves_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Staves_Property(IZTypeMap typeMap) : base(typeMap, "Staves", "staves", typeof(String), null, new HashSet<String>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Staves;
        }

        /// <summary>
        /// The as-cast never throws. A null value and a non-string value, such as a boxed int 2,
        /// both end up storing null, so a wrongly typed input silently clears the member.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Staves = val as String;
        }
    }

    /// <summary>
    /// Exposes BeatNumber as an Int64 with a default of 0L.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(typeMap, "BeatNumber", "beatNumber", typeof(Int64), 0L, new HashSet<String>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).BeatNumber;
        }

        /// <summary>
        /// A null value becomes 0L. A boxed Int32 4 throws InvalidCastException, because unboxing
        /// requires a boxed Int64.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).BeatNumber = (Int64) (val ?? 0L);
        }
    }

    /// <summary>
    /// Exposes BeatDuration under the same rules as BeatNumber: Int64, default 0L, null stored as
    /// 0L, and any other boxed numeric type rejected on unboxing.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(typeMap, "BeatDuration", "beatDuration", typeof(Int64), 0L, new HashSet<String>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).BeatDuration;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).BeatDuration = (Int64) (val ?? 0L);
        }
    }

    /// <summary>
    /// Exposes Number as a nullable UInt32 with a null default and a true final flag.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Number_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Number_Property(IZTypeMap typeMap) : base(typeMap, "Number", "number", typeof(UInt32?), null, new HashSet<String>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Number;
        }

        /// <summary>
        /// A boxed UInt32 3 is stored as 3, and null stays null. A boxed Int32 3 is not a UInt32,
        /// so the as-cast yields null and the member is cleared without an error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Number = val as UInt32?;
        }
    }

    /// <summary>
    /// Exposes Flags as a SpanFlag. IsOutputIgnored is set while IsSettable is also set, so the
    /// value can be written through this descriptor.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Flags_Property(IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Songs.Scores.Spans.SpanFlag), null, new HashSet<String>(), null, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Flags;
        }

        /// <summary>
        /// A null value becomes SpanFlag.None, whereas the default passed to the base constructor
        /// is null. A boxed integer that is not a boxed SpanFlag throws on unboxing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Flags = (Veldetro.Core.Songs.Scores.Spans.SpanFlag) (val ?? Veldetro.Core.Songs.Scores.Spans.SpanFlag.None);
        }
    }

    /// <summary>
    /// Exposes FlagVal as a UInt64 with 0ul as the default.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(UInt64), 0ul, new HashSet<String>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).FlagVal;
        }

        /// <summary>
        /// A null value becomes 0ul. Only a boxed UInt64 unboxes here, so a boxed Int64 1 throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).FlagVal = (UInt64) (val ?? 0ul);
        }
    }

    /// <summary>
    /// Exposes Text as a nullable string with a true final flag. Its setter follows the same
    /// as-cast rule as Staves.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Text_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Text_Property(IZTypeMap typeMap) : base(typeMap, "Text", "text", typeof(String), null, new HashSet<String>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Text;
        }

        /// <summary>
        /// A non-string value is stored as null, not rejected.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Text = val as String;
        }
    }

    /// <summary>
    /// Exposes Color as a string using the same pattern as Text: null default, empty tag set, true
    /// flag, and an as String setter.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Color_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Color_Property(IZTypeMap typeMap) : base(typeMap, "Color", "color", typeof(String), null, new HashSet<String>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Color;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Color = val as String;
        }
    }

    /// <summary>
    /// Exposes Voice as a nullable UInt16.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Voice_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Voice_Property(IZTypeMap typeMap) : base(typeMap, "Voice", "voice", typeof(UInt16?), null, new HashSet<String>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Voice;
        }

        /// <summary>
        /// Only a boxed UInt16 survives the as-cast. A boxed Int32 1 becomes null, which clears
        /// Voice.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Voice = val as UInt16?;
        }
    }

    /// <summary>
    /// Exposes Val1 as a nullable Int64 with a true final flag.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Val1_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Val1_Property(IZTypeMap typeMap) : base(typeMap, "Val1", "val1", typeof(Int64?), null, new HashSet<String>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Val1;
        }

        /// <summary>
        /// A boxed Int64 is stored. null and any other boxed type, for example Int32 or UInt64,
        /// become null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Val1 = val as Int64?;
        }
    }

    /// <summary>
    /// Exposes Val2 with exactly the same type and conversion rules as Val1.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Val2_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Val2_Property(IZTypeMap typeMap) : base(typeMap, "Val2", "val2", typeof(Int64?), null, new HashSet<String>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Val2;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Val2 = val as Int64?;
        }
    }

    /// <summary>
    /// Exposes StartId as a nullable string that is set through an as-cast, so a non-string value
    /// becomes null.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_StartId_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_StartId_Property(IZTypeMap typeMap) : base(typeMap, "StartId", "startId", typeof(String), null, new HashSet<String>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).StartId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).StartId = val as String;
        }
    }

    /// <summary>
    /// Exposes StopId with the same string rules as StartId.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_StopId_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_StopId_Property(IZTypeMap typeMap) : base(typeMap, "StopId", "stopId", typeof(String), null, new HashSet<String>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).StopId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).StopId = val as String;
        }
    }

    /// <summary>
    /// Exposes DisplayText for reading only. Both the input and output ignore flags are set,
    /// IsSettable is not set, and there is no SetValue override.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_DisplayText_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_DisplayText_Property(IZTypeMap typeMap) : base(typeMap, "DisplayText", "displayText", typeof(String), null, new HashSet<String>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).DisplayText;
        }
    }

    /// <summary>
    /// Exposes FontFace as an EngravingFontFace, read-only and ignored for both input and output
    /// like DisplayText. Its final flag is false.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_FontFace_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap) : base(typeMap, "FontFace", "fontFace", typeof(Veldetro.Core.Engraving.Engravings.Utils.EngravingFontFace), null, new HashSet<String>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).FontFace;
        }
    }

    /// <summary>
    /// Exposes TypeName as a read-only string with both ignore flags set. Only GetValue is
    /// overridden.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_TypeName_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_TypeName_Property(IZTypeMap typeMap) : base(typeMap, "TypeName", "typeName", typeof(String), null, new HashSet<String>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).TypeName;
        }
    }

    /// <summary>
    /// Exposes Id as an Int64 with a default of 0L. Id is the only property in this file marked
    /// IsInherited.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(Int64), 0L, new HashSet<String>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Id;
        }

        /// <summary>
        /// A null value becomes 0L. Any boxed type other than Int64 throws on unboxing, so an Id
        /// sent as a boxed Int32 is rejected rather than widened.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o?.GetType()} is not a {"ScorePartSpan"}")).Id = (Int64) (val ?? 0L);
        }
    }
}
