/*
 * Exposes each member of ScoreTempo through its own ZPropertyDescriptor subclass, so code that
 * holds only an object reference can read a ScoreTempo value, and for some members write one,
 * through a descriptor instead of a direct member access. Each constructor passes the type map to
 * the base, together with a member name, a camelCase name, the CLR type, a boxed default of that
 * type, a string set, a null authorization object and a boolean. It then sets whichever of
 * IsInputIgnored, IsOutputIgnored, IsSettable and IsInherited apply. Every class overrides
 * GetValue, and SetValue is overridden in exactly the classes that set IsSettable. Both accessors
 * cast the target with as and throw NullReferenceException, naming the actual type, when the
 * target is not a ScoreTempo.
 */
namespace Veldetro.Core.Types.Objects {
    /// <summary>
    /// Read-only descriptor for the double member Dpm, with default 0d. It is marked ignored for
    /// both input and output and has no SetValue override.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Dpm_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>
        /// Base arguments in order: type map, member name, camelCase name, CLR type, boxed default,
        /// string set (empty here), authorization object (null) and a false flag. The boxed default
        /// has to match the declared type exactly; 0d boxes a double, whereas a plain 0 would box
        /// an int.
        /// </summary>
        public ScoreTempoObjectDescriptor_Dpm_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Dpm", "dpm", typeof(double), (object)(0d), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            // When o is not a ScoreTempo, the as cast gives null and the throw expression runs, so
            // a string target produces "System.String is not a ScoreTempo". When o itself is null,
            // o.GetType() throws NullReferenceException before that message is ever built.
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Dpm;
        }
    }
    /// <summary>
    /// Read-only decimal descriptor for TimePerQuarterNote, with default decimal.Zero and marked
    /// ignored for input and output. It has no setter, so nothing can write this member through the
    /// descriptor.
    /// </summary>
    public class ScoreTempoObjectDescriptor_TimePerQuarterNote_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_TimePerQuarterNote_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TimePerQuarterNote", "timePerQuarterNote", typeof(decimal), (object)(decimal.Zero), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).TimePerQuarterNote;
        }
    }
    /// <summary>
    /// Read-only decimal descriptor for TimePerBeat, flagged the same way as TimePerQuarterNote:
    /// ignored both ways, default decimal.Zero, and no SetValue.
    /// </summary>
    public class ScoreTempoObjectDescriptor_TimePerBeat_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_TimePerBeat_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TimePerBeat", "timePerBeat", typeof(decimal), (object)(decimal.Zero), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).TimePerBeat;
        }
    }
    /// <summary>
    /// Descriptor for the decimal Ts. Unlike the read-only decimals around it, it is settable and
    /// carries no input or output ignore flag.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Ts_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_Ts_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Ts", "ts", typeof(decimal), (object)(decimal.Zero), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Ts;
        }
        /// <summary>
        /// The expression val ?? decimal.Zero turns a null argument into 0. Any other value is
        /// unboxed, which works only for a boxed decimal, so a boxed int 5 or double 5.0 throws
        /// InvalidCastException instead of being converted. Callers must pass a decimal.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Ts = (decimal)(val ?? (object)decimal.Zero);
        }
    }
    /// <summary>
    /// Read-only decimal descriptor for Td, ignored for input and output, with default decimal.Zero
    /// and no setter.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Td_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_Td_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Td", "td", typeof(decimal), (object)(decimal.Zero), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Td;
        }
    }
    /// <summary>
    /// Read-only decimal descriptor for Te, set up the same way as Td: ignored both ways, zero
    /// default, and GetValue only.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Te_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_Te_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Te", "te", typeof(decimal), (object)(decimal.Zero), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Te;
        }
    }
    /// <summary>
    /// Read-only long descriptor for MeasureBeatDuration, with default 0L and marked ignored for
    /// input and output.
    /// </summary>
    public class ScoreTempoObjectDescriptor_MeasureBeatDuration_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_MeasureBeatDuration_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MeasureBeatDuration", "measureBeatDuration", typeof(long), (object)(0L), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).MeasureBeatDuration;
        }
    }
    /// <summary>
    /// Read-only long descriptor for SingleBeatDuration, flagged like MeasureBeatDuration, with no
    /// SetValue override.
    /// </summary>
    public class ScoreTempoObjectDescriptor_SingleBeatDuration_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_SingleBeatDuration_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SingleBeatDuration", "singleBeatDuration", typeof(long), (object)(0L), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).SingleBeatDuration;
        }
    }
    /// <summary>
    /// Read-only decimal descriptor for MeasureTimeDuration, marked ignored for input and output,
    /// with default decimal.Zero.
    /// </summary>
    public class ScoreTempoObjectDescriptor_MeasureTimeDuration_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_MeasureTimeDuration_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MeasureTimeDuration", "measureTimeDuration", typeof(decimal), (object)(decimal.Zero), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).MeasureTimeDuration;
        }
    }
    /// <summary>
    /// Settable descriptor for the uint TimeSig, with default 0u and no ignore flags.
    /// </summary>
    public class ScoreTempoObjectDescriptor_TimeSig_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_TimeSig_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TimeSig", "timeSig", typeof(uint), (object)(0u), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).TimeSig;
        }
        /// <summary>
        /// A null val stores 0u. Otherwise the (uint) unbox needs a boxed uint, so a boxed int 4
        /// from a parser throws InvalidCastException even though the number fits.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).TimeSig = (uint)(val ?? (object)0u);
        }
    }
    /// <summary>
    /// Settable descriptor for the reference-typed TimeSignature. Its default is null and it is not
    /// marked ignored for input or output.
    /// </summary>
    public class ScoreTempoObjectDescriptor_TimeSignature_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_TimeSignature_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TimeSignature", "timeSignature", typeof(Veldetro.Core.Songs.Scores.Signatures.TimeSignature), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).TimeSignature;
        }
        /// <summary>
        /// Reference-typed setters do not cast val directly. They pass it and the member name to
        /// ZTypeDescriptor.RequireReference&lt;TimeSignature&gt; and store what that call returns.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).TimeSignature = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Signatures.TimeSignature>(val, "TimeSignature");
        }
    }
    /// <summary>
    /// Settable descriptor for the long SwingDelay, with default 0L and no ignore flags.
    /// </summary>
    public class ScoreTempoObjectDescriptor_SwingDelay_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_SwingDelay_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SwingDelay", "swingDelay", typeof(long), (object)(0L), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).SwingDelay;
        }
        /// <summary>
        /// A null val becomes 0L. Anything else must be a boxed long, so a boxed int 120 throws
        /// InvalidCastException when unboxed.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).SwingDelay = (long)(val ?? (object)0L);
        }
    }
    /// <summary>
    /// Descriptor for the reference-typed Swing. It is settable even though it is marked ignored
    /// for both input and output, which shows these flags are set independently of IsSettable.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Swing_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_Swing_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Swing", "swing", typeof(Veldetro.Core.Songs.Scores.Swing), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Swing;
        }
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Swing = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Swing>(val, "Swing");
        }
    }
    /// <summary>
    /// The first descriptor in this set marked IsInherited. Discriminator is ignored for output
    /// only, not for input, and it is settable as a string.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Discriminator_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_Discriminator_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Discriminator", "discriminator", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Discriminator;
        }
        /// <summary>
        /// Discriminator is written through RequireReference&lt;string&gt; under the name
        /// "Discriminator", like the other string setters here.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Discriminator = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Discriminator");
        }
    }
    /// <summary>
    /// Settable, inherited long descriptor for BeatNumber, with default 0L and no ignore flags.
    /// </summary>
    public class ScoreTempoObjectDescriptor_BeatNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_BeatNumber_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BeatNumber", "beatNumber", typeof(long), (object)(0L), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).BeatNumber;
        }
        /// <summary>
        /// Same unboxing rule as the other long setters: null stores 0, a boxed long is stored, and
        /// any other boxed numeric type throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).BeatNumber = (long)(val ?? (object)0L);
        }
    }
    /// <summary>
    /// Settable, inherited long descriptor for BeatDuration, flagged the same way as BeatNumber.
    /// </summary>
    public class ScoreTempoObjectDescriptor_BeatDuration_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_BeatDuration_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BeatDuration", "beatDuration", typeof(long), (object)(0L), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).BeatDuration;
        }
        /// <summary>
        /// A null val stores 0L into BeatDuration; a non-long boxed value fails the unbox.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).BeatDuration = (long)(val ?? (object)0L);
        }
    }
    /// <summary>
    /// Settable, inherited long descriptor for Id, with default 0L.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(long), (object)(0L), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Id;
        }
        /// <summary>
        /// Id follows the same null-to-zero and exact-unbox rule, so a boxed int id throws rather
        /// than widening to long.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Id = (long)(val ?? (object)0L);
        }
    }
    /// <summary>
    /// Settable, inherited string descriptor for ScorePartId. Its string set holds "Full" instead
    /// of being empty.
    /// </summary>
    public class ScoreTempoObjectDescriptor_ScorePartId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_ScorePartId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartId", "scorePartId", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>() {
            "Full"
        }, (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ScorePartId;
        }
        /// <summary>
        /// The setter passes val to RequireReference&lt;string&gt; under the name "ScorePartId" and
        /// stores the result.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ScorePartId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
        }
    }
    /// <summary>
    /// Descriptor for the ScorePart object. It is settable and inherited, but marked ignored for
    /// input and output, and its string set is empty.
    /// </summary>
    public class ScoreTempoObjectDescriptor_ScorePart_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_ScorePart_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePart", "scorePart", typeof(Veldetro.Core.Songs.Scores.ScorePart), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ScorePart;
        }
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ScorePart = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
        }
    }
    /// <summary>
    /// Settable, inherited string descriptor for ScorePartScoreId. Like ScorePartId, its string set
    /// holds "Full".
    /// </summary>
    public class ScoreTempoObjectDescriptor_ScorePartScoreId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_ScorePartScoreId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>() {
            "Full"
        }, (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ScorePartScoreId;
        }
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ScorePartScoreId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
        }
    }
    /// <summary>
    /// Descriptor for ScorePartScore, typed as Score. It is ignored for input and output but still
    /// settable and inherited.
    /// </summary>
    public class ScoreTempoObjectDescriptor_ScorePartScore_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_ScorePartScore_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof(Veldetro.Core.Songs.Scores.Score), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ScorePartScore;
        }
        /// <summary>
        /// The value is checked through RequireReference&lt;Score&gt; before being assigned to
        /// ScorePartScore.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ScorePartScore = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
        }
    }
    /// <summary>
    /// Settable, inherited string descriptor for ParentUuid. Its string set holds "Full", as for
    /// ScorePartId and ScorePartScoreId.
    /// </summary>
    public class ScoreTempoObjectDescriptor_ParentUuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_ParentUuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ParentUuid", "parentUuid", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>() {
            "Full"
        }, (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ParentUuid;
        }
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ParentUuid = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ParentUuid");
        }
    }
    /// <summary>
    /// Read-only, inherited string descriptor for KeyId, ignored for input and output. It is the
    /// only descriptor here that passes true as the last base argument.
    /// </summary>
    public class ScoreTempoObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).KeyId;
        }
    }
    /// <summary>
    /// Read-only, inherited long descriptor for ItemId, ignored for input and output, with no
    /// SetValue.
    /// </summary>
    public class ScoreTempoObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(long), (object)(0L), new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).ItemId;
        }
    }
    /// <summary>
    /// Read-only, inherited string descriptor for Uuid, marked ignored for both input and output.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Uuid;
        }
    }
    /// <summary>
    /// Read-only, inherited descriptor for EventProperties, typed as Dictionary&lt;string,
    /// object&gt; with a null default. It has no setter.
    /// </summary>
    public class ScoreTempoObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).EventProperties;
        }
    }
    /// <summary>
    /// Read-only, inherited descriptor for EventTags, with the same dictionary type, null default
    /// and ignore flags as EventProperties.
    /// </summary>
    public class ScoreTempoObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).EventTags;
        }
    }
    /// <summary>
    /// Read-only, inherited descriptor for the Log member, typed as IZLogger and marked ignored for
    /// input and output.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Log;
        }
    }
    /// <summary>
    /// Descriptor for Context, typed as IZContext. Among the inherited entries it is the last one
    /// that is settable, even though it is ignored for input and output.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreTempoObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Context;
        }
        /// <summary>
        /// Context is assigned whatever RequireReference&lt;IZContext&gt; returns for val under the
        /// name "Context".
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreTempo", (object)o.GetType()))).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
