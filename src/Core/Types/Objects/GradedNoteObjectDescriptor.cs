/*
 * Describes GradedNote to the IZ type map. GradedNoteObjectDescriptor's constructor creates one
 * ZPropertyDescriptor per exposed member and hands each to LoadProperty. Each descriptor class
 * adapts one member: it casts the incoming object to GradedNote and reads the member in GetValue
 * and, where SetValue is overridden, writes it. Value-type setters unbox the incoming object and
 * turn null into zero. Reference setters go through ZTypeDescriptor.RequireReference, except
 * PlayedNote, which uses a plain as-cast. Flags set in each descriptor constructor (IsSettable,
 * IsInherited, IsObservable, IsInputIgnored, IsOutputIgnored) record how each member is exposed.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Registers GradedNote under the names "GradedNote" and "GradedNoteInput" and builds its
    /// member list from 34 property descriptors, each given the same typeMap.
    /// </summary>
    public class GradedNoteObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The base receives the name "GradedNote", the input name "GradedNoteInput", the CLR type,
        /// two false flags and 0; nothing else in this constructor uses them.
        /// </summary>
        public GradedNoteObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "GradedNote", "GradedNoteInput", typeof(GradedNote), false, false, 0)
        {
            // Descriptors are loaded in a fixed order: NoteIndex through GradedChildren first,
            // then Points through Options, then Id through Context. That last group carries the
            // same eight member names as the GradedMeasureObjectDescriptor_* classes.
            LoadProperty(new GradedNoteObjectDescriptor_NoteIndex_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_MarkId_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Mark_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Streak_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_PlayedNote_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_PlayedNotes_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_ExpectedNote_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_NoteId_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_NotesMissed_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_IsComplete_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_IsMissed_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_IsHit_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_ExpectedAttackTime_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_ExpectedReleaseTime_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_GradedChildren_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Points_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Score_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Accuracy_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Timing_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Dynamics_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_TimingAttack_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_TimingRelease_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_NotesHit_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_NoteCount_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_NotesExtra_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Options_Property(typeMap));
            // The descriptors from here to the end use the GradedNoteObjectDescriptor_ prefix and
            // are distinct classes from the GradedMeasureObjectDescriptor_* ones with the same
            // member names.
            LoadProperty(new GradedNoteObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new GradedNoteObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// NoteIndex is a settable Int64 that carries no ignore flags.
    /// </summary>
    public class GradedNoteObjectDescriptor_NoteIndex_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_NoteIndex_Property(IZTypeMap typeMap) : base(typeMap,
            "NoteIndex",
            "noteIndex",
            typeof(Int64),
            default(Int64),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// The as-cast gives null for any other type, and ?? then throws a NullReferenceException
        /// naming that type; a null o throws NullReferenceException from o.GetType(). The Int64
        /// comes back boxed, as a new object on each call.
        /// </summary>
        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).NoteIndex;;
        }

        /// <summary>
        /// Null becomes 0; anything else must be a boxed Int64, since unboxing needs the exact
        /// type. For example, a boxed Int64 42 sets 42, but a boxed Int32 42 throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).NoteIndex = (Int64)(val ?? (Int64)0L);
        }
    }

    /// <summary>
    /// MarkId is a settable string member that carries no ignore flags.
    /// </summary>
    public class GradedNoteObjectDescriptor_MarkId_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_MarkId_Property(IZTypeMap typeMap) : base(typeMap,
            "MarkId",
            "markId",
            typeof(string),
            default(string),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).MarkId;;
        }

        /// <summary>
        /// RequireReference&lt;String&gt; receives val and the name "MarkId". The GradedNote cast
        /// is evaluated first, so a wrong target fails before val is examined.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).MarkId = ZTypeDescriptor.RequireReference<String>(val, "MarkId");
        }
    }

    /// <summary>
    /// Mark holds a GradedMark object. It is ignored on input and output but still settable, so
    /// this descriptor writes it only through SetValue.
    /// </summary>
    public class GradedNoteObjectDescriptor_Mark_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_Mark_Property(IZTypeMap typeMap) : base(typeMap,
            "Mark",
            "mark",
            typeof(GradedMark),
            default(GradedMark),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Mark;
        }

        /// <summary>
        /// The name "Mark" goes to RequireReference&lt;GradedMark&gt; along with val, and the
        /// target cast runs before it.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Mark = ZTypeDescriptor.RequireReference<GradedMark>(val, "Mark");
        }
    }

    /// <summary>
    /// Streak is a settable Int32 without ignore flags.
    /// </summary>
    public class GradedNoteObjectDescriptor_Streak_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_Streak_Property(IZTypeMap typeMap) : base(typeMap,
            "Streak",
            "streak",
            typeof(Int32),
            default(Int32),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Streak;;
        }

        /// <summary>
        /// Null becomes 0; the value must be a boxed Int32, so a boxed Int64 5 throws
        /// InvalidCastException instead of being narrowed.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Streak = (Int32)(val ?? (Int32)0);
        }
    }

    /// <summary>
    /// PlayedNote is the only descriptor here whose string set is non-empty ({"Full"}) and the only
    /// one passing true as the last base argument. It is settable and has no ignore flags.
    /// </summary>
    public class GradedNoteObjectDescriptor_PlayedNote_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_PlayedNote_Property(IZTypeMap typeMap) : base(typeMap,
            "PlayedNote",
            "playedNote",
            typeof(PlayedNote),
            default(PlayedNote),
            new HashSet<string>() {"Full"},
            default(IApiAuthorize),
            true)
        {
            IsSettable = true;
            // The child link is named "GradedNote" and uses ApiDeleteBehavior.Cascade; no other
            // descriptor here sets ChildPropertyName or ChildDeleteBehavior.
            ChildPropertyName = "GradedNote";
            ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
        }

        public override Object GetValue(Object o)
        {
            // The result can be null when no PlayedNote is set, which the as-cast setter below
            // also allows.
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).PlayedNote;
        }

        /// <summary>
        /// Unlike the other reference setters, this one uses an as-cast. A null val, or a value of
        /// any other type, leaves PlayedNote null rather than raising an error here.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).PlayedNote = val as PlayedNote;
        }
    }

    /// <summary>
    /// PlayedNotes is a List&lt;PlayedNote&gt; separate from the single PlayedNote member. It is
    /// read-only here, ignored on input and output, and inherited.
    /// </summary>
    public class GradedNoteObjectDescriptor_PlayedNotes_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_PlayedNotes_Property(IZTypeMap typeMap) : base(typeMap,
            "PlayedNotes",
            "playedNotes",
            typeof(List<PlayedNote>),
            default(List<PlayedNote>),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).PlayedNotes;;
        }
    }

    /// <summary>
    /// ExpectedNote sets IsInputIgnored but not IsOutputIgnored, and it is settable through
    /// SetValue, which requires a Note via RequireReference.
    /// </summary>
    public class GradedNoteObjectDescriptor_ExpectedNote_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_ExpectedNote_Property(IZTypeMap typeMap) : base(typeMap,
            "ExpectedNote",
            "expectedNote",
            typeof(Note),
            default(Note),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).ExpectedNote;;
        }

        /// <summary>
        /// The Note passes through RequireReference&lt;Note&gt; with the name "ExpectedNote", and
        /// the GradedNote cast is evaluated before it.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).ExpectedNote = ZTypeDescriptor.RequireReference<Note>(val, "ExpectedNote");
        }
    }

    /// <summary>
    /// NoteId is read-only here and ignored on input and output, yet marked IsObservable. It is the
    /// only observable member here that is neither settable nor inherited.
    /// </summary>
    public class GradedNoteObjectDescriptor_NoteId_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_NoteId_Property(IZTypeMap typeMap) : base(typeMap,
            "NoteId",
            "noteId",
            typeof(String),
            default(String),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsObservable = true;
        }

        /// <summary>
        /// Although NoteId is observable, it has no SetValue here, so this descriptor cannot write
        /// it.
        /// </summary>
        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).NoteId;;
        }
    }

    /// <summary>
    /// NotesMissed is an unsigned 32-bit value; it is read-only here, ignored on both sides, and
    /// inherited.
    /// </summary>
    public class GradedNoteObjectDescriptor_NotesMissed_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_NotesMissed_Property(IZTypeMap typeMap) : base(typeMap,
            "NotesMissed",
            "notesMissed",
            typeof(UInt32),
            default(UInt32),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// NotesMissed comes back as a boxed UInt32, so unboxing it as int throws
        /// InvalidCastException.
        /// </summary>
        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).NotesMissed;;
        }
    }

    /// <summary>
    /// IsComplete, IsMissed and IsHit are Boolean members with the same shape: read-only here,
    /// ignored on input and output, and not inherited.
    /// </summary>
    public class GradedNoteObjectDescriptor_IsComplete_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_IsComplete_Property(IZTypeMap typeMap) : base(typeMap,
            "IsComplete",
            "isComplete",
            typeof(Boolean),
            default(Boolean),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override Object GetValue(Object o)
        {
            // Each read boxes a new bool, and a target that is not a GradedNote throws before the
            // member is read.
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).IsComplete;;
        }
    }

    public class GradedNoteObjectDescriptor_IsMissed_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_IsMissed_Property(IZTypeMap typeMap) : base(typeMap,
            "IsMissed",
            "isMissed",
            typeof(Boolean),
            default(Boolean),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).IsMissed;;
        }
    }

    public class GradedNoteObjectDescriptor_IsHit_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_IsHit_Property(IZTypeMap typeMap) : base(typeMap,
            "IsHit",
            "isHit",
            typeof(Boolean),
            default(Boolean),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).IsHit;;
        }
    }

    /// <summary>
    /// ExpectedAttackTime and ExpectedReleaseTime are Decimal members. Both are read-only here,
    /// ignored on input and output, and not inherited.
    /// </summary>
    public class GradedNoteObjectDescriptor_ExpectedAttackTime_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_ExpectedAttackTime_Property(IZTypeMap typeMap) : base(typeMap,
            "ExpectedAttackTime",
            "expectedAttackTime",
            typeof(Decimal),
            default(Decimal),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override Object GetValue(Object o)
        {
            // The Decimal comes back boxed, so callers must unbox it as decimal, not double.
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).ExpectedAttackTime;;
        }
    }

    public class GradedNoteObjectDescriptor_ExpectedReleaseTime_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_ExpectedReleaseTime_Property(IZTypeMap typeMap) : base(typeMap,
            "ExpectedReleaseTime",
            "expectedReleaseTime",
            typeof(Decimal),
            default(Decimal),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).ExpectedReleaseTime;;
        }
    }

    /// <summary>
    /// GradedChildren is a List&lt;IGradedObject&gt; with no setter here; it is inherited and
    /// ignored on input and output.
    /// </summary>
    public class GradedNoteObjectDescriptor_GradedChildren_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_GradedChildren_Property(IZTypeMap typeMap) : base(typeMap,
            "GradedChildren",
            "gradedChildren",
            typeof(List<IGradedObject>),
            default(List<IGradedObject>),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            // The list is typed by the IGradedObject interface, so its elements can be any
            // implementation of it, not only GradedNote.
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).GradedChildren;;
        }
    }

    /// <summary>
    /// Points starts a run of seven descriptors, through TimingRelease, that all set IsSettable,
    /// IsInherited and IsObservable and carry no ignore flags.
    /// </summary>
    public class GradedNoteObjectDescriptor_Points_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_Points_Property(IZTypeMap typeMap) : base(typeMap,
            "Points",
            "points",
            typeof(UInt64),
            default(UInt64),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            // Points is read as UInt64 and boxed, so a caller unboxing it must use ulong.
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Points;;
        }

        /// <summary>
        /// Null becomes 0ul; the value must be a boxed UInt64, so a boxed Int64 10 or Int32 10
        /// throws InvalidCastException rather than converting.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Points = (UInt64)(val ?? (UInt64)0ul);
        }
    }

    /// <summary>
    /// Score, Accuracy, Timing and Dynamics are all Int16 with a default of 0.
    /// </summary>
    public class GradedNoteObjectDescriptor_Score_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap,
            "Score",
            "score",
            typeof(Int16),
            default(Int16),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            // Score's Int16 comes back boxed, so it must be unboxed as short; unboxing it to int
            // throws.
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Score;;
        }

        /// <summary>
        /// The value must be a boxed Int16. A literal 100 boxes as Int32 and throws
        /// InvalidCastException, while (short)100 sets 100, and null sets 0.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Score = (Int16)(val ?? (Int16)0);
        }
    }

    public class GradedNoteObjectDescriptor_Accuracy_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_Accuracy_Property(IZTypeMap typeMap) : base(typeMap,
            "Accuracy",
            "accuracy",
            typeof(Int16),
            default(Int16),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Accuracy;;
        }

        /// <summary>
        /// The same Int16 rule as Score applies: null gives 0, and any boxed type other than Int16
        /// throws on unboxing.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Accuracy = (Int16)(val ?? (Int16)0);
        }
    }

    public class GradedNoteObjectDescriptor_Timing_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_Timing_Property(IZTypeMap typeMap) : base(typeMap,
            "Timing",
            "timing",
            typeof(Int16),
            default(Int16),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Timing;;
        }

        /// <summary>
        /// Null writes 0 to Timing, and a boxed Int16 -3 writes -3.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Timing = (Int16)(val ?? (Int16)0);
        }
    }

    public class GradedNoteObjectDescriptor_Dynamics_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_Dynamics_Property(IZTypeMap typeMap) : base(typeMap,
            "Dynamics",
            "dynamics",
            typeof(Int16),
            default(Int16),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Dynamics;;
        }

        /// <summary>
        /// Dynamics follows the same unbox-or-zero rule with no range check in this setter, so any
        /// Int16 from -32768 to 32767 is stored as given.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).Dynamics = (Int16)(val ?? (Int16)0);
        }
    }

    /// <summary>
    /// TimingAttack and TimingRelease are Decimal, so values passed to their setters must already
    /// be decimal, not double.
    /// </summary>
    public class GradedNoteObjectDescriptor_TimingAttack_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_TimingAttack_Property(IZTypeMap typeMap) : base(typeMap,
            "TimingAttack",
            "timingAttack",
            typeof(Decimal),
            default(Decimal),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).TimingAttack;;
        }

        /// <summary>
        /// Null becomes 0m. A boxed Decimal 0.5m sets 0.5, while a boxed Double 0.5 throws
        /// InvalidCastException, since unboxing does not convert between numeric types.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).TimingAttack = (Decimal)(val ?? (Decimal)0m);
        }
    }

    /// <summary>
    /// TimingRelease mirrors TimingAttack in type, flags and setter.
    /// </summary>
    public class GradedNoteObjectDescriptor_TimingRelease_Property : ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_TimingRelease_Property(IZTypeMap typeMap) : base(typeMap,
            "TimingRelease",
            "timingRelease",
            typeof(Decimal),
            default(Decimal),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).TimingRelease;;
        }

        /// <summary>
        /// Null writes 0m, and a boxed Decimal -0.25m is stored as -0.25.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedNote) ?? throw new NullReferenceException(String.Format("{0} is not a GradedNote", o.GetType()))).TimingRelease = (Decimal)(val ?? (Decimal)0m);
        }
    }
}
