/*
 * Describes GradedMeasure to the type map. GradedMeasureObjectDescriptor registers the type under
 * the names GradedMeasure and GradedMeasureInput, then loads twenty-nine property descriptors in a
 * fixed order. Each property class pairs a Pascal-case and a camel-case name with a CLR type and
 * reads the member through a checked cast of the untyped object; the ones flagged settable also
 * write it back. Value-type setters map a null argument to the zero value that is also passed to
 * the base constructor, while reference-type setters route the value through
 * ZTypeDescriptor.RequireReference. Ten numeric members, from Points through NotesExtra, carry the
 * settable, inherited and observable flags together.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Each instance builds its own fresh set of property descriptors, all sharing the type map
    /// handed to its constructor.
    /// </summary>
    public class GradedMeasureObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The base receives the two type names, the CLR type, two false flags and a zero byte. The
        /// property list that follows is loaded in source order, from MeasureIndex through Context.
        /// </summary>
        public GradedMeasureObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "GradedMeasure", "GradedMeasureInput", typeof(GradedMeasure), false, false, (byte)0)
        {
            this.LoadProperty(new GradedMeasureObjectDescriptor_MeasureIndex_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_StaffId_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Staff_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_ExpectedMeasure_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_GradedMarks_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_PendingMark_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_IsComplete_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_PlayedNotes_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_GradedChildren_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Points_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Score_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Accuracy_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Timing_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Dynamics_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_TimingAttack_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_TimingRelease_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_NotesHit_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_NoteCount_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_NotesExtra_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_NotesMissed_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Options_Property(typeMap));
            // These eight registrations use the same member names as the GradedMark descriptors:
            // Id, KeyId, ItemId, Uuid, EventProperties, EventTags, Log and Context.
            this.LoadProperty(new GradedMeasureObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new GradedMeasureObjectDescriptor_Context_Property(typeMap));
        }
    }
    public class GradedMeasureObjectDescriptor_MeasureIndex_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// MeasureIndex is a long, and 0L is passed to the base, the same value SetValue falls back
        /// to for null. It is settable but, unlike the counters further down, not flagged
        /// inherited.
        /// </summary>
        public GradedMeasureObjectDescriptor_MeasureIndex_Property(IZTypeMap typeMap) : base(typeMap, "MeasureIndex", "measureIndex", typeof(long), 0L, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).MeasureIndex;
        }
        /// <summary>
        /// This is an unboxing cast. Null becomes 0L and a boxed long is taken as is, but any other
        /// boxed type, such as an int 3, throws InvalidCastException instead of being widened, so
        /// callers must supply a long.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).MeasureIndex = (long)(val ?? 0L);
        }
    }
    public class GradedMeasureObjectDescriptor_StaffId_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_StaffId_Property(IZTypeMap typeMap) : base(typeMap, "StaffId", "staffId", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).StaffId;
        }
        /// <summary>
        /// Passes the value, with the name "StaffId", to
        /// ZTypeDescriptor.RequireReference&lt;string&gt; before storing it. Every reference-typed
        /// setter in this file (Staff, ExpectedMeasure, GradedMarks, Options) takes this same route
        /// with its own type argument.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).StaffId = ZTypeDescriptor.RequireReference<string>(val, "StaffId");
        }
    }
    public class GradedMeasureObjectDescriptor_Staff_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Holds a GradedStaff reference. It is settable through SetValue but flagged ignored for
        /// input and output, and, unlike most members here, it is not flagged inherited.
        /// </summary>
        public GradedMeasureObjectDescriptor_Staff_Property(IZTypeMap typeMap) : base(typeMap, "Staff", "staff", typeof(GradedStaff), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Staff;
        }
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Staff = ZTypeDescriptor.RequireReference<GradedStaff>(val, "Staff");
        }
    }
    public class GradedMeasureObjectDescriptor_ExpectedMeasure_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as Measure from the song-score namespace. It carries the same flag set as Staff:
        /// settable, ignored for input and output, not inherited.
        /// </summary>
        public GradedMeasureObjectDescriptor_ExpectedMeasure_Property(IZTypeMap typeMap) : base(typeMap, "ExpectedMeasure", "expectedMeasure", typeof(Measure), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).ExpectedMeasure;
        }
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).ExpectedMeasure = ZTypeDescriptor.RequireReference<Measure>(val, "ExpectedMeasure");
        }
    }
    public class GradedMeasureObjectDescriptor_GradedMarks_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike every other descriptor here, the string set passed to the base holds one entry,
        /// null, instead of being empty. The member itself is a List&lt;GradedMark&gt;, settable
        /// and visible to input and output.
        /// </summary>
        public GradedMeasureObjectDescriptor_GradedMarks_Property(IZTypeMap typeMap) : base(typeMap, "GradedMarks", "gradedMarks", typeof(List<GradedMark>), null, new HashSet<string>(new string[] { null }), null, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).GradedMarks;
        }
        /// <summary>
        /// Stores the result of RequireReference&lt;List&lt;GradedMark&gt;&gt; as GradedMarks. The
        /// getter returns that same member, so whatever list is stored here is what GetValue later
        /// hands out.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).GradedMarks = ZTypeDescriptor.RequireReference<List<GradedMark>>(val, "GradedMarks");
        }
    }
    public class GradedMeasureObjectDescriptor_PendingMark_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// PendingMark is the only descriptor in this file built with true as the last base
        /// argument, as KeyId is among the GradedMark descriptors. It is read-only here and ignored
        /// for input and output.
        /// </summary>
        public GradedMeasureObjectDescriptor_PendingMark_Property(IZTypeMap typeMap) : base(typeMap, "PendingMark", "pendingMark", typeof(GradedMark), null, new HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).PendingMark;
        }
    }
    public class GradedMeasureObjectDescriptor_IsComplete_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A bool with false passed to the base. It is read-only and carries neither the inherited
        /// nor the observable flag.
        /// </summary>
        public GradedMeasureObjectDescriptor_IsComplete_Property(IZTypeMap typeMap) : base(typeMap, "IsComplete", "isComplete", typeof(bool), false, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).IsComplete;
        }
    }
    public class GradedMeasureObjectDescriptor_PlayedNotes_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// PlayedNotes is read-only, flagged inherited, and ignored for input and output. No
        /// SetValue override exists, so the list can be read here but not replaced.
        /// </summary>
        public GradedMeasureObjectDescriptor_PlayedNotes_Property(IZTypeMap typeMap) : base(typeMap, "PlayedNotes", "playedNotes", typeof(List<PlayedNote>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).PlayedNotes;
        }
    }
    public class GradedMeasureObjectDescriptor_GradedChildren_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as List&lt;IGradedObject&gt;, so GetValue returns the list as declared and does
        /// not narrow it to measures or marks. It is read-only, inherited, and ignored for input
        /// and output.
        /// </summary>
        public GradedMeasureObjectDescriptor_GradedChildren_Property(IZTypeMap typeMap) : base(typeMap, "GradedChildren", "gradedChildren", typeof(List<IGradedObject>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).GradedChildren;
        }
    }
    public class GradedMeasureObjectDescriptor_Points_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Points is a ulong. Its setter maps null to 0ul, while a boxed long or int throws
        /// InvalidCastException: for example, (object)10ul succeeds but (object)10L fails.
        /// </summary>
        public GradedMeasureObjectDescriptor_Points_Property(IZTypeMap typeMap) : base(typeMap, "Points", "points", typeof(ulong), 0ul, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Points;
        }
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Points = (ulong)(val ?? 0ul);
        }
    }
    public class GradedMeasureObjectDescriptor_Score_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Score, Accuracy, Timing and Dynamics are all short with (short)0 passed to the base.
        /// They share the settable, inherited and observable flags.
        /// </summary>
        public GradedMeasureObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Score;
        }
        /// <summary>
        /// Writing the fallback as (short)0 keeps it a boxed short. With a plain 0, the ??
        /// expression would box an int, and the unboxing cast to short would throw
        /// InvalidCastException even for a null argument. A caller-supplied int such as (object)75
        /// fails the same way.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Score = (short)(val ?? (short)0);
        }
    }
    public class GradedMeasureObjectDescriptor_Accuracy_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_Accuracy_Property(IZTypeMap typeMap) : base(typeMap, "Accuracy", "accuracy", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Accuracy;
        }
        /// <summary>
        /// Same cast rules as Score: only a boxed short or null is accepted, and null stores 0.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Accuracy = (short)(val ?? (short)0);
        }
    }
    public class GradedMeasureObjectDescriptor_Timing_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_Timing_Property(IZTypeMap typeMap) : base(typeMap, "Timing", "timing", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Timing;
        }
        /// <summary>
        /// Same cast rules as Score: only a boxed short or null is accepted, and null stores 0.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Timing = (short)(val ?? (short)0);
        }
    }
    public class GradedMeasureObjectDescriptor_Dynamics_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_Dynamics_Property(IZTypeMap typeMap) : base(typeMap, "Dynamics", "dynamics", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Dynamics;
        }
        /// <summary>
        /// Same cast rules as Score: only a boxed short or null is accepted, and null stores 0.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Dynamics = (short)(val ?? (short)0);
        }
    }
    public class GradedMeasureObjectDescriptor_TimingAttack_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The decimal members TimingAttack and TimingRelease use 0m both as the base value and as
        /// the null fallback.
        /// </summary>
        public GradedMeasureObjectDescriptor_TimingAttack_Property(IZTypeMap typeMap) : base(typeMap, "TimingAttack", "timingAttack", typeof(decimal), 0m, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).TimingAttack;
        }
        /// <summary>
        /// A boxed double such as 0.25 throws on the unboxing cast to decimal, so values must
        /// arrive as decimal, for example 0.25m.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).TimingAttack = (decimal)(val ?? 0m);
        }
    }
    public class GradedMeasureObjectDescriptor_TimingRelease_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_TimingRelease_Property(IZTypeMap typeMap) : base(typeMap, "TimingRelease", "timingRelease", typeof(decimal), 0m, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).TimingRelease;
        }
        /// <summary>
        /// Same as TimingAttack: null stores 0m, and any boxed type other than decimal throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).TimingRelease = (decimal)(val ?? 0m);
        }
    }
    public class GradedMeasureObjectDescriptor_NotesHit_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// NotesHit, NoteCount and NotesExtra are uint with 0u as the base value, and each is
        /// settable, inherited and observable.
        /// </summary>
        public GradedMeasureObjectDescriptor_NotesHit_Property(IZTypeMap typeMap) : base(typeMap, "NotesHit", "notesHit", typeof(uint), 0u, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).NotesHit;
        }
        /// <summary>
        /// Null stores 0u. A boxed int, even a non-negative one such as (object)4, throws
        /// InvalidCastException because unboxing requires the exact uint type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).NotesHit = (uint)(val ?? 0u);
        }
    }
    public class GradedMeasureObjectDescriptor_NoteCount_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_NoteCount_Property(IZTypeMap typeMap) : base(typeMap, "NoteCount", "noteCount", typeof(uint), 0u, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).NoteCount;
        }
        /// <summary>
        /// Same cast rule as NotesHit: only a boxed uint or null is accepted.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).NoteCount = (uint)(val ?? 0u);
        }
    }
    public class GradedMeasureObjectDescriptor_NotesExtra_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_NotesExtra_Property(IZTypeMap typeMap) : base(typeMap, "NotesExtra", "notesExtra", typeof(uint), 0u, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).NotesExtra;
        }
        /// <summary>
        /// Same cast rule as NotesHit: only a boxed uint or null is accepted.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).NotesExtra = (uint)(val ?? 0u);
        }
    }
    public class GradedMeasureObjectDescriptor_NotesMissed_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// NotesMissed is also a uint counter, but unlike NotesHit, NoteCount and NotesExtra it has
        /// no setter and no observable flag. It is ignored for input and output while still flagged
        /// inherited.
        /// </summary>
        public GradedMeasureObjectDescriptor_NotesMissed_Property(IZTypeMap typeMap) : base(typeMap, "NotesMissed", "notesMissed", typeof(uint), 0u, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).NotesMissed;
        }
    }
    public class GradedMeasureObjectDescriptor_Options_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Holds the GradingOptions for the measure. It is flagged settable and inherited, and
        /// ignored for input and output.
        /// </summary>
        public GradedMeasureObjectDescriptor_Options_Property(IZTypeMap typeMap) : base(typeMap, "Options", "options", typeof(GradingOptions), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Options;
        }
        /// <summary>
        /// Stores the value returned by RequireReference&lt;GradingOptions&gt;, called with
        /// "Options" as the name argument, after the same GradedMeasure type check used by every
        /// accessor in this file.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMeasure ?? throw new NullReferenceException(string.Format("{0} is not a GradedMeasure", o.GetType()))).Options = ZTypeDescriptor.RequireReference<GradingOptions>(val, "Options");
        }
    }
}
