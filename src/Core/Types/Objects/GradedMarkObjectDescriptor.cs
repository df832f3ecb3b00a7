/*
 * Builds the API description of a graded mark. GradedMarkObjectDescriptor registers a property
 * descriptor for each member, and each descriptor class reads, and in most cases writes, one
 * member of a Veldetro.Core.Grading.Graded.GradedMark. The type map given to the object descriptor
 * is handed to every property descriptor it creates. Value-typed setters turn a null value into
 * the property's zero default and otherwise unbox, so the boxed value must already be of the exact
 * property type. Reference-typed setters pass the value through ZTypeDescriptor.RequireReference
 * with the property name, and constructor flags mark each member settable, observable, inherited
 * or ignored.
 */
namespace Veldetro.Core.Types.Objects
{
    using System;
    using System.Collections.Generic;
    using IZ.Core.Api;
    using IZ.Core.Api.Types;
    using IZ.Core.Data.Attributes;
    using IZ.Core.Observability.Logging;
    using Veldetro.Core.Grading.Gradings;
    using Veldetro.Core.Grading.Graded;
    using Veldetro.Core;
    using Veldetro.Core.Recording;
    using Veldetro.Core.Songs.Scores;

    /// <summary>
    /// Registers GradedMark under the names "GradedMark" and "GradedMarkInput". It passes its CLR
    /// type, two false flags and a Byte argument of 0 to ZObjectDescriptor.
    /// </summary>
    public class GradedMarkObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Builds each property descriptor on the same typeMap and loads them one at a time through
        /// LoadProperty. Twenty-eight are loaded in all; the first twenty are the classes that
        /// follow in this file.
        /// </summary>
        public GradedMarkObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "GradedMark", "GradedMarkInput", typeof(Veldetro.Core.Grading.Graded.GradedMark), false, false, (Byte) 0)
        {
            this.LoadProperty(new GradedMarkObjectDescriptor_MarkIndex_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_MeasureId_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Measure_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_ExpectedMark_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_GradedNotes_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_PlayedNotes_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_NotesMissed_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_GradedChildren_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_ExtraNotes_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Points_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Score_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Accuracy_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Timing_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Dynamics_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_TimingAttack_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_TimingRelease_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_NotesHit_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_NoteCount_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_NotesExtra_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Options_Property(typeMap));
            // From here on, the loaded descriptors repeat the member names Id through Context used
            // for GradedAttempt, each with its own GradedMark-prefixed class.
            this.LoadProperty(new GradedMarkObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new GradedMarkObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// MarkIndex is a settable, observable Int64 with default 0. Unlike the scores and counters
    /// further down, it is not flagged as inherited.
    /// </summary>
    public class GradedMarkObjectDescriptor_MarkIndex_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_MarkIndex_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "MarkIndex",
                selectionName:       "markIndex",
                type:         typeof(Int64),
                defaultValue: (Int64) 0L,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            // GetValue returns the member boxed as Object. For MarkIndex that is a boxed Int64,
            // which callers must unbox as Int64, not as Int32.
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).MarkIndex;
        }

        /// <summary>
        /// A null value is stored as 0; any other value is unboxed to Int64. For example, 3L is
        /// stored as 3, but a boxed Int32 3 throws InvalidCastException instead of being widened.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).MarkIndex = (Int64) (val ?? (Int64) 0L);
        }
    }

    /// <summary>
    /// MeasureId is a settable, observable string. It and MarkIndex are the only observable members
    /// here that are not flagged as inherited.
    /// </summary>
    public class GradedMarkObjectDescriptor_MeasureId_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_MeasureId_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "MeasureId",
                selectionName:       "measureId",
                type:         typeof(String),
                defaultValue: default(String),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).MeasureId;
        }

        /// <summary>
        /// MeasureId is assigned only after RequireReference&lt;String&gt; accepts the value under
        /// the name "MeasureId". The cast check on o comes first.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).MeasureId = ZTypeDescriptor.RequireReference<String>(val, "MeasureId");
        }
    }

    /// <summary>
    /// Measure holds a GradedMeasure object. It is settable but flagged ignored for input and
    /// output, and it is not inherited.
    /// </summary>
    public class GradedMarkObjectDescriptor_Measure_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_Measure_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Measure",
                selectionName:       "measure",
                type:         typeof(GradedMeasure),
                defaultValue: default(GradedMeasure),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Measure;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Measure = ZTypeDescriptor.RequireReference<GradedMeasure>(val, "Measure");
        }
    }

    /// <summary>
    /// ExpectedMark follows the same flag pattern as Measure, holding a Mark object under the name
    /// "ExpectedMark".
    /// </summary>
    public class GradedMarkObjectDescriptor_ExpectedMark_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_ExpectedMark_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "ExpectedMark",
                selectionName:       "expectedMark",
                type:         typeof(Mark),
                defaultValue: default(Mark),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).ExpectedMark;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).ExpectedMark = ZTypeDescriptor.RequireReference<Mark>(val, "ExpectedMark");
        }
    }

    /// <summary>
    /// GradedNotes is settable and not flagged as ignored. Its selection set holds a single null
    /// entry, while most descriptors here pass an empty set.
    /// </summary>
    public class GradedMarkObjectDescriptor_GradedNotes_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_GradedNotes_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "GradedNotes",
                selectionName:       "gradedNotes",
                type:         typeof(List<GradedNote>),
                defaultValue: default(List<GradedNote>),
                selectionSets:                 new HashSet<String>() { null },
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).GradedNotes;
        }

        /// <summary>
        /// The list goes through RequireReference&lt;List&lt;GradedNote&gt;&gt; with the name
        /// "GradedNotes" before it is assigned to the mark.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).GradedNotes = ZTypeDescriptor.RequireReference<List<GradedNote>>(val, "GradedNotes");
        }
    }

    /// <summary>
    /// PlayedNotes, NotesMissed and GradedChildren have no SetValue override and are flagged input
    /// ignored, output ignored and inherited. Through these descriptors they can only be read.
    /// </summary>
    public class GradedMarkObjectDescriptor_PlayedNotes_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_PlayedNotes_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "PlayedNotes",
                selectionName:       "playedNotes",
                type:         typeof(List<PlayedNote>),
                defaultValue: default(List<PlayedNote>),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).PlayedNotes;
        }
    }

    /// <summary>
    /// NotesMissed is read-only here, even though NotesHit, NoteCount and NotesExtra further down
    /// are settable UInt32 counters with the same default of 0u.
    /// </summary>
    public class GradedMarkObjectDescriptor_NotesMissed_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_NotesMissed_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "NotesMissed",
                selectionName:       "notesMissed",
                type:         typeof(UInt32),
                defaultValue: (UInt32) 0u,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).NotesMissed;
        }
    }

    /// <summary>
    /// GradedChildren is typed as List&lt;IGradedObject&gt;; GetValue returns that list as Object
    /// without narrowing its element type.
    /// </summary>
    public class GradedMarkObjectDescriptor_GradedChildren_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_GradedChildren_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "GradedChildren",
                selectionName:       "gradedChildren",
                type:         typeof(List<IGradedObject>),
                defaultValue: default(List<IGradedObject>),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).GradedChildren;
        }
    }

    /// <summary>
    /// ExtraNotes uses the same List&lt;PlayedNote&gt; type as PlayedNotes, but unlike it, it is
    /// settable and not flagged as ignored.
    /// </summary>
    public class GradedMarkObjectDescriptor_ExtraNotes_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_ExtraNotes_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "ExtraNotes",
                selectionName:       "extraNotes",
                type:         typeof(List<PlayedNote>),
                defaultValue: default(List<PlayedNote>),
                selectionSets:                 new HashSet<String>() { null },
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            // ExtraNotes is the only descriptor here that sets ChildPropertyName and
            // ChildDeleteBehavior. Like GradedNotes, it also uses a selection set with one null
            // entry.
            this.IsSettable = true; this.ChildPropertyName = "ExtraMark"; this.ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).ExtraNotes;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).ExtraNotes = ZTypeDescriptor.RequireReference<List<PlayedNote>>(val, "ExtraNotes");
        }
    }

    /// <summary>
    /// Points is the only UInt64 member. It shares the settable, inherited and observable flag set
    /// with the scores and counters below.
    /// </summary>
    public class GradedMarkObjectDescriptor_Points_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_Points_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Points",
                selectionName:       "points",
                type:         typeof(UInt64),
                defaultValue: (UInt64) 0ul,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Points;
        }

        /// <summary>
        /// A null value becomes 0ul. A boxed Int32 or Int64 such as 100 throws InvalidCastException
        /// on unboxing, so the value must arrive as a UInt64 like 100ul.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Points = (UInt64) (val ?? (UInt64) 0ul);
        }
    }

    /// <summary>
    /// Score, Accuracy, Timing and Dynamics are Int16 members with default 0 and identical flags;
    /// they differ only in the member they read and write.
    /// </summary>
    public class GradedMarkObjectDescriptor_Score_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_Score_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Score",
                selectionName:       "score",
                type:         typeof(Int16),
                defaultValue: (Int16) 0,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Score;
        }

        /// <summary>
        /// Unboxing needs a boxed Int16: (short)7 is stored as 7 and null as 0. A plain literal 7
        /// boxes as Int32 and throws InvalidCastException.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Score = (Int16) (val ?? (Int16) 0);
        }
    }

    /// <summary>
    /// Accuracy mirrors Score, with the same Int16 type, default, flags and null-to-zero setter.
    /// </summary>
    public class GradedMarkObjectDescriptor_Accuracy_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_Accuracy_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Accuracy",
                selectionName:       "accuracy",
                type:         typeof(Int16),
                defaultValue: (Int16) 0,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Accuracy;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Accuracy = (Int16) (val ?? (Int16) 0);
        }
    }

    /// <summary>
    /// Timing is an Int16 member, stored apart from the Decimal members TimingAttack and
    /// TimingRelease below.
    /// </summary>
    public class GradedMarkObjectDescriptor_Timing_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_Timing_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Timing",
                selectionName:       "timing",
                type:         typeof(Int16),
                defaultValue: (Int16) 0,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Timing;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Timing = (Int16) (val ?? (Int16) 0);
        }
    }

    /// <summary>
    /// Dynamics follows the Score pattern on its own Int16 member.
    /// </summary>
    public class GradedMarkObjectDescriptor_Dynamics_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_Dynamics_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Dynamics",
                selectionName:       "dynamics",
                type:         typeof(Int16),
                defaultValue: (Int16) 0,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Dynamics;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Dynamics = (Int16) (val ?? (Int16) 0);
        }
    }

    /// <summary>
    /// TimingAttack is a Decimal. Its default, (Decimal) 0.0, is the double literal converted to
    /// decimal zero at compile time.
    /// </summary>
    public class GradedMarkObjectDescriptor_TimingAttack_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_TimingAttack_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "TimingAttack",
                selectionName:       "timingAttack",
                type:         typeof(Decimal),
                defaultValue: (Decimal) 0.0,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).TimingAttack;
        }

        /// <summary>
        /// A null value is stored as decimal 0. A boxed double such as 0.25 throws
        /// InvalidCastException, because unboxing does not convert double to decimal; 0.25m is
        /// stored as 0.25.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).TimingAttack = (Decimal) (val ?? (Decimal) 0.0);
        }
    }

    /// <summary>
    /// TimingRelease repeats the TimingAttack setup for its own Decimal member, including the
    /// null-to-zero setter.
    /// </summary>
    public class GradedMarkObjectDescriptor_TimingRelease_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_TimingRelease_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "TimingRelease",
                selectionName:       "timingRelease",
                type:         typeof(Decimal),
                defaultValue: (Decimal) 0.0,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).TimingRelease;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).TimingRelease = (Decimal) (val ?? (Decimal) 0.0);
        }
    }

    /// <summary>
    /// NotesHit is a settable, observable UInt32 counter with default 0u.
    /// </summary>
    public class GradedMarkObjectDescriptor_NotesHit_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_NotesHit_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "NotesHit",
                selectionName:       "notesHit",
                type:         typeof(UInt32),
                defaultValue: (UInt32) 0u,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).NotesHit;
        }

        /// <summary>
        /// As with the other UInt32 setters, null gives 0 and the value must be boxed as UInt32. A
        /// boxed Int32 4 would throw InvalidCastException.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).NotesHit = (UInt32) (val ?? (UInt32) 0u);
        }
    }

    /// <summary>
    /// NoteCount uses the same UInt32 setup as NotesHit. Nothing in these descriptors checks one
    /// value against the other, so NotesHit can be set above NoteCount.
    /// </summary>
    public class GradedMarkObjectDescriptor_NoteCount_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_NoteCount_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "NoteCount",
                selectionName:       "noteCount",
                type:         typeof(UInt32),
                defaultValue: (UInt32) 0u,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).NoteCount;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).NoteCount = (UInt32) (val ?? (UInt32) 0u);
        }
    }

    /// <summary>
    /// NotesExtra is a settable UInt32 counter, held in a member separate from the ExtraNotes list
    /// described above.
    /// </summary>
    public class GradedMarkObjectDescriptor_NotesExtra_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_NotesExtra_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "NotesExtra",
                selectionName:       "notesExtra",
                type:         typeof(UInt32),
                defaultValue: (UInt32) 0u,
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsSettable = true; this.IsInherited = true; this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).NotesExtra;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).NotesExtra = (UInt32) (val ?? (UInt32) 0u);
        }
    }

    /// <summary>
    /// Options holds a GradingOptions object. Like Context on the attempt, it is settable yet
    /// flagged ignored for input and output, and it is also inherited.
    /// </summary>
    public class GradedMarkObjectDescriptor_Options_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_Options_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Options",
                selectionName:       "options",
                type:         typeof(GradingOptions),
                defaultValue: default(GradingOptions),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsSettable = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Options;
        }

        /// <summary>
        /// The cast check on o runs before RequireReference&lt;GradingOptions&gt; examines the
        /// value, so a wrong target type fails first even when the value is also unusable.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as Veldetro.Core.Grading.Graded.GradedMark ?? throw new NullReferenceException($"{o.GetType()} is not a GradedMark")).Options = ZTypeDescriptor.RequireReference<GradingOptions>(val, "Options");
        }
    }
}
