/*
 * Describes the members of Note to the type map, with one ZPropertyDescriptor subclass per member.
 * Each subclass passes its base constructor a PascalCase name, a camelCase name, a CLR type, a
 * zero default for value types, a selection set and a nullability flag. Every GetValue casts its
 * argument to Note and reads the matching member. Descriptors flagged IsSettable also override
 * SetValue: value types are unboxed with zero standing in for null, and reference types go through
 * ZTypeDescriptor.RequireReference. The Mark chain appears twice. Its scalar ids sit in the "Full"
 * selection set, and its object members are ignored for input and output but can still be set.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using Veldetro.Core.Notifications;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only descriptor: it sets no IsSettable and has no SetValue override. Its selection set
    /// is empty, so it names no selection. It is one of the six descriptors at the top of the file
    /// (AdvanceBeats through NoteName) that never set IsInherited.
    /// </summary>
    public class NoteObjectDescriptor_AdvanceBeats_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The base arguments come in a fixed order: type map, member name, camelCase name, CLR
        /// type, default value, selection sets, authorize and nullability. Every descriptor below
        /// uses this order. The default is left out for the String, NotePitch, Mark-chain object,
        /// dictionary, logger and context properties.
        /// </summary>
        public NoteObjectDescriptor_AdvanceBeats_Property(IZTypeMap typeMap) : base(typeMap,"AdvanceBeats", "advanceBeats",typeof(System.Int64), (System.Int64)0, selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override Object GetValue(Object o)
        {
            // For anything that is not a Note, the as-cast gives null and the throw expression
            // raises NullReferenceException naming the runtime type. A null argument also ends in
            // NullReferenceException, because o.GetType() is evaluated while the message is being
            // built. Every GetValue in the file repeats this guard.
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.AdvanceBeats;
        }
    }

    public class NoteObjectDescriptor_NoteAlter_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default is cast to System.Int16, so the boxed default is an Int16 that matches
        /// typeof(System.Int16) rather than an Int32 literal zero.
        /// </summary>
        public NoteObjectDescriptor_NoteAlter_Property(IZTypeMap typeMap) : base(typeMap,"NoteAlter", "noteAlter",typeof(System.Int16), (System.Int16)0, selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.NoteAlter;
        }
    }

    public class NoteObjectDescriptor_Pitch_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Pitch and KeyId are the only descriptors in this file that pass isNullable: true. Pitch
        /// also supplies no default value.
        /// </summary>
        public NoteObjectDescriptor_Pitch_Property(IZTypeMap typeMap) : base(typeMap,"Pitch", "pitch",typeof(Veldetro.Core.Sounds.Notes.NotePitch), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.Pitch;
        }
    }

    /// <summary>
    /// NoteUtf8, NoteUnicode and NoteName share one shape. Each is a non-nullable String with no
    /// default, no setter and no inheritance flag, and each is marked ignored for input and output.
    /// </summary>
    public class NoteObjectDescriptor_NoteUtf8_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_NoteUtf8_Property(IZTypeMap typeMap) : base(typeMap,"NoteUtf8", "noteUtf8",typeof(System.String), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            // GetValue returns the member exactly as Note exposes it. Nothing here converts
            // between the UTF-8, Unicode and name forms.
            return item.NoteUtf8;
        }
    }

    public class NoteObjectDescriptor_NoteUnicode_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_NoteUnicode_Property(IZTypeMap typeMap) : base(typeMap,"NoteUnicode", "noteUnicode",typeof(System.String), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.NoteUnicode;
        }
    }

    public class NoteObjectDescriptor_NoteName_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_NoteName_Property(IZTypeMap typeMap) : base(typeMap,"NoteName", "noteName",typeof(System.String), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.NoteName;
        }
    }

    /// <summary>
    /// Id can be set, but unlike MarkId and the other Mark-chain ids it is not in the "Full"
    /// selection set. From this descriptor to the end of the file every descriptor sets
    /// IsInherited.
    /// </summary>
    public class NoteObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap,"Id", "id",typeof(System.Int64), (System.Int64)0, selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            // IsSettable goes with the SetValue override below. In this file every descriptor that
            // sets IsSettable overrides SetValue, and no other descriptor does.
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.Id;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            // The unboxing cast needs a boxed Int64. A null val becomes a boxed 0L and stores 0,
            // and a boxed Int64 42 stores 42. A boxed Int32 42 fails the cast with
            // InvalidCastException, so callers must convert to long first.
            item.Id = (System.Int64)(val ?? (System.Int64)0);
        }
    }

    /// <summary>
    /// A settable String in the "Full" selection set, with no default and isNullable false. It is
    /// the writable counterpart of the read-only Uuid further down.
    /// </summary>
    public class NoteObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(typeMap,"ParentUuid", "parentUuid",typeof(System.String), selectionSets: new HashSet<String>()
            {
                "Full"
            }
        , authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.ParentUuid;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
           // The raw value and the literal "ParentUuid" go to ZTypeDescriptor.RequireReference,
           // and its String result is assigned straight to the Note.
           item.ParentUuid = ZTypeDescriptor.RequireReference<System.String>(val, "ParentUuid");
        }
    }

    /// <summary>
    /// MarkId is the first of five Mark-chain ids: MarkId, MarkMeasureId, MarkMeasureStaffId,
    /// MarkMeasureStaffScorePartId and MarkMeasureStaffScorePartScoreId. Each is settable, is in
    /// "Full" and is not marked ignored. Its object counterpart is marked ignored for input and
    /// output.
    /// </summary>
    public class NoteObjectDescriptor_MarkId_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkId_Property(IZTypeMap typeMap) : base(typeMap,"MarkId", "markId",typeof(System.Int64), (System.Int64)0, selectionSets: new HashSet<String>()
            {
                "Full"
            }
        , authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkId;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            // Same rule as Id: null stores 0, and only a boxed Int64 passes the unboxing cast.
            item.MarkId = (System.Int64)(val ?? (System.Int64)0);
        }
    }

    /// <summary>
    /// A UInt16 member, so its zero default is cast to UInt16 to keep the boxed default the same
    /// type as the declared one.
    /// </summary>
    public class NoteObjectDescriptor_MarkVoice_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkVoice_Property(IZTypeMap typeMap) : base(typeMap,"MarkVoice", "markVoice",typeof(System.UInt16), (System.UInt16)0, selectionSets: new HashSet<String>()
            {
                "Full"
            }
        , authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkVoice;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            // A UInt16 unbox: null stores 0 and a boxed UInt16 7 stores 7. Any other boxed numeric
            // type, including an Int32 7, throws InvalidCastException.
            item.MarkVoice = (System.UInt16)(val ?? (System.UInt16)0);
        }
    }

    /// <summary>
    /// Voice has the same UInt16 type and zero default as MarkVoice, but it is read-only, marked
    /// ignored for input and output, and not in "Full". The two descriptors read separate Note
    /// members.
    /// </summary>
    public class NoteObjectDescriptor_Voice_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Voice_Property(IZTypeMap typeMap) : base(typeMap,"Voice", "voice",typeof(System.UInt16), (System.UInt16)0, selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.Voice;
        }
    }

    /// <summary>
    /// The object form of the chain's first link. It is marked ignored for input and output yet is
    /// still settable, while its scalar MarkId is the one placed in "Full".
    /// </summary>
    public class NoteObjectDescriptor_Mark_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Mark_Property(IZTypeMap typeMap) : base(typeMap,"Mark", "mark",typeof(Veldetro.Core.Songs.Scores.Mark), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.Mark;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
           // Mark, MarkMeasure, MarkMeasureStaff, MarkMeasureStaffScorePart and
           // MarkMeasureStaffScorePartScore all write through RequireReference, each with its own
           // type argument and property name. The type argument has to be assignable to the Note
           // member for the assignment to compile.
           item.Mark = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Mark>(val, "Mark");
        }
    }

    /// <summary>
    /// The second Mark-chain id. It follows the same Int64 unboxing rule and has the same "Full"
    /// membership as MarkId.
    /// </summary>
    public class NoteObjectDescriptor_MarkMeasureId_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkMeasureId_Property(IZTypeMap typeMap) : base(typeMap,"MarkMeasureId", "markMeasureId",typeof(System.Int64), (System.Int64)0, selectionSets: new HashSet<String>()
            {
                "Full"
            }
        , authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkMeasureId;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            // A null val stores 0. A value boxed as anything other than Int64 throws
            // InvalidCastException.
            item.MarkMeasureId = (System.Int64)(val ?? (System.Int64)0);
        }
    }

    /// <summary>
    /// Object counterpart of MarkMeasureId, typed as Measure. It is marked ignored and inherited
    /// but stays settable.
    /// </summary>
    public class NoteObjectDescriptor_MarkMeasure_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkMeasure_Property(IZTypeMap typeMap) : base(typeMap,"MarkMeasure", "markMeasure",typeof(Veldetro.Core.Songs.Scores.Measure), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkMeasure;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
           item.MarkMeasure = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Measure>(val, "MarkMeasure");
        }
    }

    /// <summary>
    /// The third Mark-chain id, in "Full" and settable. Its object partner MarkMeasureStaff follows
    /// directly after it.
    /// </summary>
    public class NoteObjectDescriptor_MarkMeasureStaffId_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkMeasureStaffId_Property(IZTypeMap typeMap) : base(typeMap,"MarkMeasureStaffId", "markMeasureStaffId",typeof(System.Int64), (System.Int64)0, selectionSets: new HashSet<String>()
            {
                "Full"
            }
        , authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkMeasureStaffId;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            item.MarkMeasureStaffId = (System.Int64)(val ?? (System.Int64)0);
        }
    }

    /// <summary>
    /// Staff-typed object link, with the same ignored-but-settable flags as Mark and MarkMeasure.
    /// </summary>
    public class NoteObjectDescriptor_MarkMeasureStaff_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkMeasureStaff_Property(IZTypeMap typeMap) : base(typeMap,"MarkMeasureStaff", "markMeasureStaff",typeof(Veldetro.Core.Songs.Scores.Staff), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkMeasureStaff;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
           item.MarkMeasureStaff = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Staff>(val, "MarkMeasureStaff");
        }
    }

    /// <summary>
    /// Unlike the Int64 ids above it, this chain id is a String. A write therefore goes through
    /// RequireReference&lt;String&gt; instead of an unboxing cast, and a null val gets no zero
    /// substitute.
    /// </summary>
    public class NoteObjectDescriptor_MarkMeasureStaffScorePartId_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkMeasureStaffScorePartId_Property(IZTypeMap typeMap) : base(typeMap,"MarkMeasureStaffScorePartId", "markMeasureStaffScorePartId",typeof(System.String), selectionSets: new HashSet<String>()
            {
                "Full"
            }
        , authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkMeasureStaffScorePartId;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
           item.MarkMeasureStaffScorePartId = ZTypeDescriptor.RequireReference<System.String>(val, "MarkMeasureStaffScorePartId");
        }
    }

    /// <summary>
    /// ScorePart-typed object link, set through RequireReference&lt;ScorePart&gt;.
    /// </summary>
    public class NoteObjectDescriptor_MarkMeasureStaffScorePart_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkMeasureStaffScorePart_Property(IZTypeMap typeMap) : base(typeMap,"MarkMeasureStaffScorePart", "markMeasureStaffScorePart",typeof(Veldetro.Core.Songs.Scores.ScorePart), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkMeasureStaffScorePart;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
           item.MarkMeasureStaffScorePart = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "MarkMeasureStaffScorePart");
        }
    }

    /// <summary>
    /// The last chain id, also a String. It follows the same RequireReference path as
    /// MarkMeasureStaffScorePartId.
    /// </summary>
    public class NoteObjectDescriptor_MarkMeasureStaffScorePartScoreId_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkMeasureStaffScorePartScoreId_Property(IZTypeMap typeMap) : base(typeMap,"MarkMeasureStaffScorePartScoreId", "markMeasureStaffScorePartScoreId",typeof(System.String), selectionSets: new HashSet<String>()
            {
                "Full"
            }
        , authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkMeasureStaffScorePartScoreId;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
           item.MarkMeasureStaffScorePartScoreId = ZTypeDescriptor.RequireReference<System.String>(val, "MarkMeasureStaffScorePartScoreId");
        }
    }

    /// <summary>
    /// Score-typed object at the end of the chain. Like every object link, it is kept out of "Full"
    /// and marked ignored for input and output.
    /// </summary>
    public class NoteObjectDescriptor_MarkMeasureStaffScorePartScore_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_MarkMeasureStaffScorePartScore_Property(IZTypeMap typeMap) : base(typeMap,"MarkMeasureStaffScorePartScore", "markMeasureStaffScorePartScore",typeof(Veldetro.Core.Songs.Scores.Score), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.MarkMeasureStaffScorePartScore;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
           item.MarkMeasureStaffScorePartScore = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "MarkMeasureStaffScorePartScore");
        }
    }

    /// <summary>
    /// BeatNumber is read-only and marked ignored. Its neighbour BeatDuration is settable, not
    /// marked ignored, and in no selection set.
    /// </summary>
    public class NoteObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(typeMap,"BeatNumber", "beatNumber",typeof(System.Int64), (System.Int64)0, selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.BeatNumber;
        }
    }

    /// <summary>
    /// The only settable Int64 here besides the Mark-chain ids and Id. Like Id, it is not placed in
    /// "Full".
    /// </summary>
    public class NoteObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(typeMap,"BeatDuration", "beatDuration",typeof(System.Int64), (System.Int64)0, selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.BeatDuration;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            // Example: val null stores 0, and a boxed 480L stores 480. A boxed int 480 throws
            // InvalidCastException at the unboxing cast.
            item.BeatDuration = (System.Int64)(val ?? (System.Int64)0);
        }
    }

    /// <summary>
    /// A nullable String with no default. It is read-only, so a null KeyId is only ever read back,
    /// never written through this descriptor.
    /// </summary>
    public class NoteObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap,"KeyId", "keyId",typeof(System.String), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.KeyId;
        }
    }

    /// <summary>
    /// A read-only Int64, marked ignored and inherited, with no SetValue.
    /// </summary>
    public class NoteObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap,"ItemId", "itemId",typeof(System.Int64), (System.Int64)0, selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.ItemId;
        }
    }

    /// <summary>
    /// A read-only String marked ignored. ParentUuid, by contrast, is settable and in "Full".
    /// </summary>
    public class NoteObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap,"Uuid", "uuid",typeof(System.String), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.Uuid;
        }
    }

    /// <summary>
    /// Declared as Dictionary&lt;string, dynamic&gt;. GetValue hands back the object
    /// Note.EventProperties returns, with no conversion or wrapping here.
    /// </summary>
    public class NoteObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap,"EventProperties", "eventProperties",typeof(Dictionary<string, dynamic>), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.EventProperties;
        }
    }

    /// <summary>
    /// Same declared dictionary type and flags as EventProperties, but it reads the separate
    /// Note.EventTags member.
    /// </summary>
    public class NoteObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap,"EventTags", "eventTags",typeof(Dictionary<string, dynamic>), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.EventTags;
        }
    }

    /// <summary>
    /// Typed as IZLogger. It is read-only and marked ignored, so it is exposed only through
    /// GetValue.
    /// </summary>
    public class NoteObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap,"Log", "log",typeof(IZ.Core.Observability.Logging.IZLogger), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.Log;
        }
    }

    /// <summary>
    /// The only descriptor after the Mark chain that is both marked ignored and settable. Its type
    /// is IZContext.
    /// </summary>
    public class NoteObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap,"Context", "context",typeof(IZ.Core.Contexts.IZContext), selectionSets: new HashSet<String>()
        , authorize: null, isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override Object GetValue(Object o)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
            return item.Context;
        }

        public override void SetValue(Object o,Object val)
        {
            var item = (o as Note) ?? throw new NullReferenceException($"{o.GetType()} is not a Note");
           // The context goes through RequireReference<IZContext> under the name "Context" before
           // it is assigned to the Note.
           item.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
