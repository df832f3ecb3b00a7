/*
 * Exposes Mark to the IZ type system. MarkObjectDescriptor registers one ZPropertyDescriptor
 * subclass per Mark member plus a method descriptor, and each subclass reads or writes its single
 * member on an object passed in as plain object. Every accessor first casts to Mark and throws a
 * NullReferenceException naming the runtime type when the cast fails. Writes follow three patterns
 * by member type: value types are unboxed with a default substituted for null, Notes, ChunkId,
 * Chunk and Measure go through ZTypeDescriptor.RequireReference, and Beams, BeamsVal, Clef and
 * ClefVal use an as-cast that yields null on a mismatched type. Members without a SetValue
 * override are read-only through these descriptors.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Sounds.Notes;
namespace Veldetro.Core.Types.Objects
{
    // MarkObjectDescriptor : ZObjectDescriptor
    public class MarkObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Positional arguments to the base are the exposed name "Mark", the second name
        /// "MarkInput", the CLR type Mark, two false flags and a zero byte.
        /// </summary>
        public MarkObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "Mark", "MarkInput", typeof(Veldetro.Core.Songs.Scores.Mark), false, false, (byte)0)
        {
            // Forty property descriptors are loaded in this sequence, all sharing the typeMap this
            // descriptor was given, followed by one method descriptor.
            LoadProperty(new MarkObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Notes_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_PlayedNotes_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_RestNotes_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_NoteNames_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_ChunkId_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Chunk_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_KeySignature_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Beams_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_BeamsVal_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_NotePitches_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_NoteCount_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Clef_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_ClefVal_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Dynamics_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_DynamicsVal_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_IsPrimaryMelody_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_IsMelody_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_MarkNotes_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_MeasureId_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Measure_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_MeasureStaffId_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_MeasureStaff_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_MeasureStaffScorePartId_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_MeasureStaffScorePart_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_MeasureStaffScorePartScoreId_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_MeasureStaffScorePartScore_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new MarkObjectDescriptor_Context_Property(typeMap));
            // This is the only method descriptor registered, and it is loaded after every
            // property.
            LoadMethod(new MarkObjectDescriptor_GetNotes_Method(typeMap));
        }
    }

    // MarkObjectDescriptor_Voice_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_Voice_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Voice defaults to (ushort)0 and is settable. Unlike the read-only members below, it
        /// carries no input- or output-ignore flag.
        /// </summary>
        public MarkObjectDescriptor_Voice_Property(IZTypeMap typeMap) : base(typeMap, "Voice", "voice", typeof(ushort), (ushort)0, new System.Collections.Generic.HashSet<string>())
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // The ushort is boxed on return, so callers receive a boxed ushort, not an int.
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Voice;
        }

        /// <summary>
        /// Null becomes (ushort)0 through ??. Any other value is unboxed straight to ushort, which
        /// requires the box to hold exactly a ushort: a boxed int 3 throws InvalidCastException,
        /// while a boxed (ushort)3 sets Voice to 3.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Voice = (ushort)(val ?? ((ushort)0));
        }
    }

    // MarkObjectDescriptor_Notes_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_Notes_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike its sibling note lists, Notes is settable and receives a string set containing
        /// "Score". PlayedNotes and RestNotes get an empty set and are flagged ignored for input
        /// and output.
        /// </summary>
        public MarkObjectDescriptor_Notes_Property(IZTypeMap typeMap) : base(typeMap, "Notes", "notes", typeof(System.Collections.Generic.List<Veldetro.Core.Songs.Scores.Note>), null, new System.Collections.Generic.HashSet<string>(){"Score"})
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Notes;
        }

        /// <summary>
        /// The value passes through RequireReference under the name "Notes", so what Mark stores is
        /// whatever that helper returns.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Notes = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Songs.Scores.Note>>(val, "Notes");
        }
    }

    // MarkObjectDescriptor_PlayedNotes_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_PlayedNotes_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// With no SetValue override, PlayedNotes can only be read through this descriptor, and it
        /// is flagged ignored for both input and output.
        /// </summary>
        public MarkObjectDescriptor_PlayedNotes_Property(IZTypeMap typeMap) : base(typeMap, "PlayedNotes", "playedNotes", typeof(System.Collections.Generic.List<Veldetro.Core.Songs.Scores.Note>), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).PlayedNotes;
        }
    }

    // MarkObjectDescriptor_RestNotes_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_RestNotes_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_RestNotes_Property(IZTypeMap typeMap) : base(typeMap, "RestNotes", "restNotes", typeof(System.Collections.Generic.List<Veldetro.Core.Songs.Scores.Note>), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).RestNotes;
        }
    }

    // MarkObjectDescriptor_NoteNames_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_NoteNames_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// NoteNames is read-only here but flagged observable, as are BeatDuration and NoteCount.
        /// Among the settable members, ChunkId, Id and MeasureId carry the same flag.
        /// </summary>
        public MarkObjectDescriptor_NoteNames_Property(IZTypeMap typeMap) : base(typeMap, "NoteNames", "noteNames", typeof(string), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).NoteNames;
        }
    }

    // MarkObjectDescriptor_ChunkId_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_ChunkId_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_ChunkId_Property(IZTypeMap typeMap) : base(typeMap, "ChunkId", "chunkId", typeof(string), null, new System.Collections.Generic.HashSet<string>())
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).ChunkId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).ChunkId = ZTypeDescriptor.RequireReference<string>(val, "ChunkId");
        }
    }

    // MarkObjectDescriptor_Chunk_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_Chunk_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_Chunk_Property(IZTypeMap typeMap) : base(typeMap, "Chunk", "chunk", typeof(Veldetro.Core.Songs.Scores.Segmentation.ScoreChunk), null, new System.Collections.Generic.HashSet<string>())
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Chunk;
        }

        /// <summary>
        /// Chunk is written through RequireReference under the name "Chunk". ChunkId has its own
        /// descriptor and is written separately.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Chunk = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Segmentation.ScoreChunk>(val, "Chunk");
        }
    }

    // MarkObjectDescriptor_KeySignature_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_KeySignature_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_KeySignature_Property(IZTypeMap typeMap) : base(typeMap, "KeySignature", "keySignature", typeof(Veldetro.Core.Songs.Scores.Signatures.KeySignature), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).KeySignature;
        }
    }

    // MarkObjectDescriptor_Beams_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_Beams_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Beams is one of four descriptors, along with BeamsVal, Clef and ClefVal, that pass two
        /// more base arguments, null and true, after the string set.
        /// </summary>
        public MarkObjectDescriptor_Beams_Property(IZTypeMap typeMap) : base(typeMap, "Beams", "beams", typeof(Veldetro.Core.Songs.Scores.Notations.BeamFlags), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Beams;
        }

        /// <summary>
        /// Uses an as-cast rather than RequireReference, so a null or non-BeamFlags value is stored
        /// as null and no error is raised here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Beams = val as Veldetro.Core.Songs.Scores.Notations.BeamFlags;
        }
    }

    // MarkObjectDescriptor_BeamsVal_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_BeamsVal_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// BeamsVal is settable and carries no ignore flags, whereas Beams is ignored for both
        /// input and output.
        /// </summary>
        public MarkObjectDescriptor_BeamsVal_Property(IZTypeMap typeMap) : base(typeMap, "BeamsVal", "beamsVal", typeof(Nullable<uint>), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).BeamsVal;
        }

        /// <summary>
        /// An as-cast to Nullable&lt;uint&gt; succeeds only for a boxed uint. A boxed 5u sets
        /// BeamsVal to 5, while null, a boxed int 5 or a string all set it to null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).BeamsVal = val as Nullable<uint>;
        }
    }

    // MarkObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(typeMap, "BeatDuration", "beatDuration", typeof(long), (long)0, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).BeatDuration;
        }
    }

    // MarkObjectDescriptor_NotePitches_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_NotePitches_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_NotePitches_Property(IZTypeMap typeMap) : base(typeMap, "NotePitches", "notePitches", typeof(System.Collections.Generic.List<Veldetro.Core.Sounds.Notes.NotePitch>), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).NotePitches;
        }
    }

    // MarkObjectDescriptor_NoteCount_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_NoteCount_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_NoteCount_Property(IZTypeMap typeMap) : base(typeMap, "NoteCount", "noteCount", typeof(int), 0, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).NoteCount;
        }
    }

    // MarkObjectDescriptor_Flags_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_Flags_Property(IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Songs.Scores.MarkFlag), null, new System.Collections.Generic.HashSet<string>())
        {
            // Flags is output-ignored but not input-ignored, the same pairing used for Clef and
            // Dynamics.
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Flags;
        }

        /// <summary>
        /// Null becomes MarkFlag.None. A non-null value must box a MarkFlag or its underlying
        /// integral type, and anything else makes the unboxing cast throw InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Flags = (Veldetro.Core.Songs.Scores.MarkFlag)(val ?? (Veldetro.Core.Songs.Scores.MarkFlag.None));
        }
    }

    // MarkObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(ulong), (ulong)0, new System.Collections.Generic.HashSet<string>())
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).FlagVal;
        }

        /// <summary>
        /// Null becomes 0UL. Unboxing needs an exact ulong, so a boxed long or int throws
        /// InvalidCastException, while a boxed 12UL sets FlagVal to 12.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).FlagVal = (ulong)(val ?? ((ulong)0));
        }
    }

    // MarkObjectDescriptor_Clef_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_Clef_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_Clef_Property(IZTypeMap typeMap) : base(typeMap, "Clef", "clef", typeof(Veldetro.Core.Songs.Scores.Signatures.MusicClef), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Clef;
        }

        /// <summary>
        /// Follows the same as-cast pattern as Beams, so any value that is not a MusicClef sets
        /// Clef to null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Clef = val as Veldetro.Core.Songs.Scores.Signatures.MusicClef;
        }
    }

    // MarkObjectDescriptor_ClefVal_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_ClefVal_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_ClefVal_Property(IZTypeMap typeMap) : base(typeMap, "ClefVal", "clefVal", typeof(Nullable<int>), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).ClefVal;
        }

        /// <summary>
        /// Only a boxed int passes the as-cast with its value kept. A boxed int 2 sets ClefVal to
        /// 2, while a boxed long 2 or null sets it to null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).ClefVal = val as Nullable<int>;
        }
    }

    // MarkObjectDescriptor_Dynamics_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_Dynamics_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default passed here is DynamicSymbol.None, and SetValue substitutes the same value
        /// for null.
        /// </summary>
        public MarkObjectDescriptor_Dynamics_Property(IZTypeMap typeMap) : base(typeMap, "Dynamics", "dynamics", typeof(Veldetro.Core.Songs.Scores.Notations.DynamicSymbol), Veldetro.Core.Songs.Scores.Notations.DynamicSymbol.None, new System.Collections.Generic.HashSet<string>())
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Dynamics;
        }

        /// <summary>
        /// Unboxing to DynamicSymbol accepts a boxed DynamicSymbol or its underlying integral type,
        /// and anything else throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Dynamics = (Veldetro.Core.Songs.Scores.Notations.DynamicSymbol)(val ?? (Veldetro.Core.Songs.Scores.Notations.DynamicSymbol.None));
        }
    }

    // MarkObjectDescriptor_DynamicsVal_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_DynamicsVal_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_DynamicsVal_Property(IZTypeMap typeMap) : base(typeMap, "DynamicsVal", "dynamicsVal", typeof(uint), (uint)0, new System.Collections.Generic.HashSet<string>())
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).DynamicsVal;
        }

        /// <summary>
        /// Null becomes 0u. A boxed int 64 throws InvalidCastException, while a boxed 64u sets
        /// DynamicsVal to 64.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).DynamicsVal = (uint)(val ?? ((uint)0));
        }
    }

    // MarkObjectDescriptor_IsPrimaryMelody_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_IsPrimaryMelody_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// IsPrimaryMelody and IsMelody are read-only bool members that default to false and are
        /// flagged ignored for both input and output.
        /// </summary>
        public MarkObjectDescriptor_IsPrimaryMelody_Property(IZTypeMap typeMap) : base(typeMap, "IsPrimaryMelody", "isPrimaryMelody", typeof(bool), false, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).IsPrimaryMelody;
        }
    }

    // MarkObjectDescriptor_IsMelody_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_IsMelody_Property : ZPropertyDescriptor
    {
        public MarkObjectDescriptor_IsMelody_Property(IZTypeMap typeMap) : base(typeMap, "IsMelody", "isMelody", typeof(bool), false, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).IsMelody;
        }
    }

    // MarkObjectDescriptor_MarkNotes_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_MarkNotes_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// MarkNotes is typed as a list of the INote interface, unlike Notes, PlayedNotes and
        /// RestNotes, which are lists of the concrete Note type.
        /// </summary>
        public MarkObjectDescriptor_MarkNotes_Property(IZTypeMap typeMap) : base(typeMap, "MarkNotes", "markNotes", typeof(System.Collections.Generic.List<Veldetro.Core.Sounds.Notes.INote>), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).MarkNotes;
        }
    }

    // MarkObjectDescriptor_Id_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Id defaults to 0L and is settable, inherited and observable.
        /// </summary>
        public MarkObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(long), (long)0, new System.Collections.Generic.HashSet<string>())
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Id;
        }

        /// <summary>
        /// Null becomes 0L. The value must box a long, so a boxed int 7 throws InvalidCastException
        /// instead of widening to 7.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Id = (long)(val ?? ((long)0));
        }
    }

    // MarkObjectDescriptor_MeasureId_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_MeasureId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Carries the same flags as Id, but the string set passed to the base contains "Full"
        /// instead of being empty.
        /// </summary>
        public MarkObjectDescriptor_MeasureId_Property(IZTypeMap typeMap) : base(typeMap, "MeasureId", "measureId", typeof(long), (long)0, new System.Collections.Generic.HashSet<string>(){"Full"})
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).MeasureId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).MeasureId = (long)(val ?? ((long)0));
        }
    }

    // MarkObjectDescriptor_Measure_Property : ZPropertyDescriptor
    public class MarkObjectDescriptor_Measure_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Measure is settable and inherited but flagged ignored for input and output, whereas
        /// MeasureId carries no ignore flag.
        /// </summary>
        public MarkObjectDescriptor_Measure_Property(IZTypeMap typeMap) : base(typeMap, "Measure", "measure", typeof(Veldetro.Core.Songs.Scores.Measure), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Measure;
        }

        /// <summary>
        /// As with Notes and Chunk, the value passes through RequireReference, here under the name
        /// "Measure", before it is assigned.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Mark ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(Mark)}")).Measure = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Measure>(val, "Measure");
        }
    }
}
