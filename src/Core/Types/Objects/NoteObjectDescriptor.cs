/*
 * Describes the Note type as a set of property descriptors. NoteObjectDescriptor loads one
 * ZPropertyDescriptor subclass per Note member, and each subclass reads its member through
 * GetValue and, for the writable ones, assigns it through SetValue. Every accessor first converts
 * the incoming object to Note with `as`, and throws NullReferenceException naming the runtime type
 * when that conversion fails. Setters replace a null value with a fixed fallback for value-typed
 * members, or store null for nullable and reference members. The tie-link and rendered-octave
 * descriptors supply getters only and set the IsInputIgnored and IsOutputIgnored flags instead of
 * IsSettable.
 */
using System;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the Note type itself. It holds no state of its own beyond what the base
    /// keeps, so everything it knows about Note comes from the property descriptors its constructor
    /// loads.
    /// </summary>
    public class NoteObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The base call receives the shared type map, the names "Note" and "NoteInput", and
        /// typeof(Note), and the two false flags and the zero byte are forwarded unchanged. All 55
        /// LoadProperty calls below reuse that same typeMap, so every property descriptor is built
        /// over one map.
        /// </summary>
        public NoteObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Note", "NoteInput", typeof(Note), false, false, (byte)0)
        {
            // Each line constructs a fresh descriptor instance, so two NoteObjectDescriptor
            // objects never share property descriptors, and building one always creates the full
            // set again.
            LoadProperty(new NoteObjectDescriptor_NoteOctave_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_NoteLetter_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Accidental_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_NoteHead_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Display_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_BeatFragment_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_DotCount_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Length_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_RenderStaff_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Articulation_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_ArticulationVal_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Fingering_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_FingerVal_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Technical_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_TechnicalVal_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Ornaments_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_OrnamentData_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_OrnamentStr_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_NextTiedNote_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_PrevTiedNote_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_TieEndNote_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_TieBeginNote_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_RenderedOctave_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_RenderedOctaveAlteration_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_AdvanceBeats_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_NoteAlter_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Pitch_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_NoteUtf8_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_NoteUnicode_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_NoteName_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkId_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkVoice_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Mark_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkMeasureId_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkMeasure_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkMeasureStaffId_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkMeasureStaff_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkMeasureStaffScorePartId_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkMeasureStaffScorePart_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkMeasureStaffScorePartScoreId_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_MarkMeasureStaffScorePartScore_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new NoteObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Exposes Note.NoteOctave as a settable ushort with a default of 0, marked IsOutputIgnored.
    /// Like every descriptor in this file, it gives the base a new empty HashSet and a null
    /// authorizer.
    /// </summary>
    public class NoteObjectDescriptor_NoteOctave_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_NoteOctave_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NoteOctave", "noteOctave", typeof(ushort), (ushort)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        /// <summary>
        /// Returns the octave boxed as a ushort, so callers that unbox it must unbox to ushort and
        /// not to int.
        /// </summary>
        public override object? GetValue(object o)
        {
            // When o is null, `o as Note` is null and the o.GetType() call in the throw expression
            // then throws NullReferenceException itself. A null argument and a non-Note argument
            // therefore both surface as NullReferenceException, never as InvalidCastException.
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.NoteOctave;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null becomes 0. Any other value must be a boxed ushort: a boxed int 3 fails the
            // unboxing cast with InvalidCastException instead of being converted to 3.
            o2.NoteOctave = (ushort) (val ?? (ushort) 0);
        }
    }

    /// <summary>
    /// Exposes Note.NoteLetter. The default handed to the base is null, but SetValue stores
    /// NoteLetter.C when it receives null, so the reported default and the stored fallback differ.
    /// </summary>
    public class NoteObjectDescriptor_NoteLetter_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_NoteLetter_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NoteLetter", "noteLetter", typeof(NoteLetter), (NoteLetter?)null, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // The enum is returned boxed as NoteLetter and not as its underlying integer.
            return o2.NoteLetter;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null is replaced with NoteLetter.C before the cast. Any other value is unboxed to
            // NoteLetter and assigned.
            o2.NoteLetter = (NoteLetter) (val ?? (object) NoteLetter.C);
        }
    }

    /// <summary>
    /// Exposes Note.Accidental, settable and marked IsOutputIgnored. The declared default is null,
    /// and a null input is stored as AccidentalSymbol.None.
    /// </summary>
    public class NoteObjectDescriptor_Accidental_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Accidental_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Accidental", "accidental", typeof(AccidentalSymbol), (AccidentalSymbol?)null, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.Accidental;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores AccidentalSymbol.None; any other value goes through the unboxing cast
            // unchanged.
            o2.Accidental = (AccidentalSymbol) (val ?? (object) AccidentalSymbol.None);
        }
    }

    /// <summary>
    /// Exposes Note.NoteHead with a declared default of null. A null input stores NoteHead.Normal,
    /// so a note can never be given an unset head through this descriptor.
    /// </summary>
    public class NoteObjectDescriptor_NoteHead_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_NoteHead_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NoteHead", "noteHead", typeof(NoteHead), (NoteHead?)null, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.NoteHead;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null becomes NoteHead.Normal; any other value is cast to NoteHead and assigned.
            o2.NoteHead = (NoteHead) (val ?? (object) NoteHead.Normal);
        }
    }

    /// <summary>
    /// Exposes Note.Display as a settable uint with a default of 0. Unlike most descriptors here,
    /// it does not set IsOutputIgnored.
    /// </summary>
    public class NoteObjectDescriptor_Display_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Display_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Display", "display", typeof(uint), (uint)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns the uint boxed, so callers unboxing it must unbox to uint.
            return o2.Display;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores 0U. A boxed int fails the unboxing cast to uint even when its value is
            // non-negative, for example a boxed int 5.
            o2.Display = (uint) (val ?? (object) 0U);
        }
    }

    /// <summary>
    /// Exposes Note.BeatFragment, settable and IsOutputIgnored. The declared default is null, while
    /// a null input stores BeatFragment.Quarter.
    /// </summary>
    public class NoteObjectDescriptor_BeatFragment_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_BeatFragment_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BeatFragment", "beatFragment", typeof(BeatFragment), (BeatFragment?)null, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // The value comes back boxed as BeatFragment, not as an integer.
            return o2.BeatFragment;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null becomes BeatFragment.Quarter before the cast; any other value is unboxed to
            // BeatFragment.
            o2.BeatFragment = (BeatFragment) (val ?? (object) BeatFragment.Quarter);
        }
    }

    /// <summary>
    /// Exposes Note.DotCount as a settable byte with a default of 0, marked IsOutputIgnored.
    /// </summary>
    public class NoteObjectDescriptor_DotCount_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_DotCount_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DotCount", "dotCount", typeof(byte), (byte)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.DotCount;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores 0. Only a boxed byte unboxes here, so a boxed int 1 throws
            // InvalidCastException rather than setting one dot.
            o2.DotCount = (byte) (val ?? (object) (byte) 0);
        }
    }

    /// <summary>
    /// Exposes Note.Length as a settable int with a default of 0. Like Display, it does not set
    /// IsOutputIgnored.
    /// </summary>
    public class NoteObjectDescriptor_Length_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Length_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Length", "length", typeof(int), (int)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.Length;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores 0. Any non-null value must be a boxed int; a boxed long fails the
            // unboxing cast.
            o2.Length = (int) (val ?? (object) 0);
        }
    }

    /// <summary>
    /// Exposes Note.RenderStaff, the only nullable value type in this file, declared as byte? with
    /// a null default. Its final base argument is true, which is also the case for OrnamentStr,
    /// NextTiedNote and PrevTiedNote.
    /// </summary>
    public class NoteObjectDescriptor_RenderStaff_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_RenderStaff_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "RenderStaff", "renderStaff", typeof(byte?), (byte?)null, new HashSet<string>(), (IApiAuthorize)null!, true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // A null RenderStaff is returned as a plain null object, and a set value is returned
            // as a boxed byte.
            return o2.RenderStaff;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // The `as` conversion never throws. A boxed byte 2 is stored as 2, while null or a
            // boxed int 2 both store null and clear the value.
            o2.RenderStaff = val as byte?;
        }
    }

    /// <summary>
    /// Exposes Note.Articulation. Here the declared default and the null fallback agree on
    /// ArticulationSymbol.None. The symbol descriptors (Articulation, Flags, Fingering, Technical)
    /// set IsOutputIgnored, and their numeric *Val partners do not.
    /// </summary>
    public class NoteObjectDescriptor_Articulation_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Articulation_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Articulation", "articulation", typeof(ArticulationSymbol), (ArticulationSymbol?)ArticulationSymbol.None, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns the symbol boxed as ArticulationSymbol.
            return o2.Articulation;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores ArticulationSymbol.None, which matches the default declared to the base.
            o2.Articulation = (ArticulationSymbol) (val ?? (object) ArticulationSymbol.None);
        }
    }

    /// <summary>
    /// Exposes Note.ArticulationVal as a settable uint with a default of 0, without
    /// IsOutputIgnored.
    /// </summary>
    public class NoteObjectDescriptor_ArticulationVal_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_ArticulationVal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ArticulationVal", "articulationVal", typeof(uint), (uint)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.ArticulationVal;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores 0U. Any other value must be a boxed uint, so a boxed int throws
            // InvalidCastException.
            o2.ArticulationVal = (uint) (val ?? (object) 0U);
        }
    }

    /// <summary>
    /// Exposes Note.Flags as a settable NoteFlag, marked IsOutputIgnored. Its declared default and
    /// its null fallback are both NoteFlag.None.
    /// </summary>
    public class NoteObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Flags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(NoteFlag), (NoteFlag?)NoteFlag.None, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.Flags;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null clears the flags to NoteFlag.None; any other value is unboxed to NoteFlag and
            // assigned as a whole.
            o2.Flags = (NoteFlag) (val ?? (object) NoteFlag.None);
        }
    }

    /// <summary>
    /// Exposes Note.FlagVal as a settable ulong with a default of 0. It is the only ulong among the
    /// numeric partners; the others are uint.
    /// </summary>
    public class NoteObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(ulong), (ulong)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.FlagVal;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores 0UL. The boxed value must be exactly ulong, so a boxed long or a boxed
            // uint fails the unboxing cast.
            o2.FlagVal = (ulong) (val ?? (object) 0UL);
        }
    }

    /// <summary>
    /// Exposes Note.Fingering as a settable FingerNumber, marked IsOutputIgnored, with
    /// FingerNumber.None as both the declared default and the null fallback.
    /// </summary>
    public class NoteObjectDescriptor_Fingering_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Fingering_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Fingering", "fingering", typeof(FingerNumber), (FingerNumber?)FingerNumber.None, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.Fingering;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores FingerNumber.None; other values are unboxed to FingerNumber.
            o2.Fingering = (FingerNumber) (val ?? (object) FingerNumber.None);
        }
    }

    /// <summary>
    /// Exposes Note.FingerVal as a settable uint with a default of 0, without IsOutputIgnored.
    /// </summary>
    public class NoteObjectDescriptor_FingerVal_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_FingerVal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FingerVal", "fingerVal", typeof(uint), (uint)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.FingerVal;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores 0U; a boxed value of any type other than uint throws
            // InvalidCastException.
            o2.FingerVal = (uint) (val ?? (object) 0U);
        }
    }

    /// <summary>
    /// Exposes Note.Technical as a settable TechnicalSymbol, marked IsOutputIgnored, with
    /// TechnicalSymbol.None as both the declared default and the null fallback.
    /// </summary>
    public class NoteObjectDescriptor_Technical_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Technical_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Technical", "technical", typeof(TechnicalSymbol), (TechnicalSymbol?)TechnicalSymbol.None, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.Technical;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores TechnicalSymbol.None before the unboxing cast.
            o2.Technical = (TechnicalSymbol) (val ?? (object) TechnicalSymbol.None);
        }
    }

    /// <summary>
    /// Exposes Note.TechnicalVal as a settable uint with a default of 0, without IsOutputIgnored.
    /// </summary>
    public class NoteObjectDescriptor_TechnicalVal_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_TechnicalVal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TechnicalVal", "technicalVal", typeof(uint), (uint)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.TechnicalVal;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Null stores 0U, and a non-uint boxed value throws InvalidCastException.
            o2.TechnicalVal = (uint) (val ?? (object) 0U);
        }
    }

    /// <summary>
    /// Exposes Note.Ornaments as a List of Ornament with a null default, settable and
    /// IsOutputIgnored. Its setter has no fixed fallback and hands the value to
    /// ZTypeDescriptor.RequireReference, as OrnamentData does.
    /// </summary>
    public class NoteObjectDescriptor_Ornaments_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_Ornaments_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Ornaments", "ornaments", typeof(List<Ornament>), (List<Ornament>?)null, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns the list reference held by the note, not a copy, so changes through the
            // result act on that same list.
            return o2.Ornaments;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Passes the raw value together with the name "Ornaments" and assigns whatever
            // RequireReference returns.
            o2.Ornaments = ZTypeDescriptor.RequireReference<List<Ornament>>(val, "Ornaments");
        }
    }

    /// <summary>
    /// Exposes Note.OrnamentData as a byte array with a null default, settable and IsOutputIgnored.
    /// </summary>
    public class NoteObjectDescriptor_OrnamentData_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_OrnamentData_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "OrnamentData", "ornamentData", typeof(byte[]), (byte[]?)null, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns the array reference held by the note rather than a copy.
            return o2.OrnamentData;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Like Ornaments, this goes through RequireReference, here with the name
            // "OrnamentData", and assigns the result.
            o2.OrnamentData = ZTypeDescriptor.RequireReference<byte[]>(val, "OrnamentData");
        }
    }

    /// <summary>
    /// Exposes Note.OrnamentStr as a settable string with a null default, without IsOutputIgnored.
    /// Its final base argument is true, as for RenderStaff.
    /// </summary>
    public class NoteObjectDescriptor_OrnamentStr_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_OrnamentStr_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "OrnamentStr", "ornamentStr", typeof(string), (string?)null, new HashSet<string>(), (IApiAuthorize)null!, true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            return o2.OrnamentStr;
        }

        public override void SetValue(object o, object? val)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // The `as string` conversion never throws. A boxed int or any other non-string value
            // stores null and clears OrnamentStr.
            o2.OrnamentStr = val as string;
        }
    }

    /// <summary>
    /// Read-only descriptor for Note.NextTiedNote. It neither sets IsSettable nor overrides
    /// SetValue, and it marks the member ignored for both input and output. Its final base argument
    /// is true, while TieEndNote and TieBeginNote pass false for the same Note type and null
    /// default.
    /// </summary>
    public class NoteObjectDescriptor_NextTiedNote_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_NextTiedNote_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NextTiedNote", "nextTiedNote", typeof(Note), (Note?)null, new HashSet<string>(), (IApiAuthorize)null!, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns the linked Note reference, which can be null given the declared null
            // default.
            return o2.NextTiedNote;
        }
    }

    /// <summary>
    /// Read-only counterpart of NextTiedNote for Note.PrevTiedNote: there is no setter, it is
    /// ignored for input and output, and its final base argument is true.
    /// </summary>
    public class NoteObjectDescriptor_PrevTiedNote_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_PrevTiedNote_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PrevTiedNote", "prevTiedNote", typeof(Note), (Note?)null, new HashSet<string>(), (IApiAuthorize)null!, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns the linked Note reference, possibly null.
            return o2.PrevTiedNote;
        }
    }

    /// <summary>
    /// Read-only descriptor for Note.TieEndNote, ignored for input and output. Unlike the Next/Prev
    /// pair, it passes false as its final base argument.
    /// </summary>
    public class NoteObjectDescriptor_TieEndNote_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_TieEndNote_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TieEndNote", "tieEndNote", typeof(Note), (Note?)null, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns whatever Note.TieEndNote yields, with no caching in this descriptor.
            return o2.TieEndNote;
        }
    }

    /// <summary>
    /// Read-only descriptor for Note.TieBeginNote, ignored for input and output, and passing false
    /// as its final base argument like TieEndNote.
    /// </summary>
    public class NoteObjectDescriptor_TieBeginNote_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_TieBeginNote_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TieBeginNote", "tieBeginNote", typeof(Note), (Note?)null, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns whatever Note.TieBeginNote yields at the moment of the call.
            return o2.TieBeginNote;
        }
    }

    /// <summary>
    /// Read-only descriptor for Note.RenderedOctave, a ushort with a default of 0 that is ignored
    /// for input and output. It is kept apart from the settable NoteOctave.
    /// </summary>
    public class NoteObjectDescriptor_RenderedOctave_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_RenderedOctave_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "RenderedOctave", "renderedOctave", typeof(ushort), (ushort)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns the value boxed as a ushort.
            return o2.RenderedOctave;
        }
    }

    /// <summary>
    /// Read-only descriptor for Note.RenderedOctaveAlteration. It is a signed short with a default
    /// of 0, so unlike the ushort octaves it can hold negative values, and it is ignored for input
    /// and output.
    /// </summary>
    public class NoteObjectDescriptor_RenderedOctaveAlteration_Property : ZPropertyDescriptor
    {
        public NoteObjectDescriptor_RenderedOctaveAlteration_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "RenderedOctaveAlteration", "renderedOctaveAlteration", typeof(short), (short)0, new HashSet<string>(), (IApiAuthorize)null!, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            var o2 = o as Note ?? throw new NullReferenceException(string.Format("{0} is not a Note", (object) o.GetType()));
            // Returns the value boxed as a short, so callers must unbox to short.
            return o2.RenderedOctaveAlteration;
        }
    }
}
