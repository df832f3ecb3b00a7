/*
 * Registers GradingOptions with the IZ type map. GradingOptionsObjectDescriptor builds one
 * ZPropertyDescriptor subclass per member and adds each one with LoadProperty, and the property
 * classes follow below. Each property class passes name, camel-case name, CLR type, default and
 * nullability to its base and sets flags in its constructor. GetValue reads the member through an
 * "as" cast that throws for any other object. Settable properties override SetValue, which unboxes
 * value types with a typed default for null and routes strings through
 * ZTypeDescriptor.RequireReference. Derived members such as BeatRange and MeasureRange are exposed
 * read-only alongside their settable start and stop members.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Time;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Object-level descriptor for GradingOptions that only assembles property descriptors. Apart
    /// from its constructor it holds no logic, so adding a GradingOptions member to the map means
    /// writing a property class and adding a LoadProperty call here.
    /// </summary>
    public class GradingOptionsObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The base gets the name "GradingOptions", the input name "GradingOptionsInput" and the
        /// CLR type GradingOptions, along with the two false flags and the (byte)0 argument exactly
        /// as written.
        /// </summary>
        public GradingOptionsObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "GradingOptions", "GradingOptionsInput", typeof(GradingOptions), false, false, (byte)0)
        {
            // Each LoadProperty call constructs a fresh descriptor with the same typeMap, so all
            // property descriptors share the map that this object descriptor was built with.
            LoadProperty(new GradingOptionsObjectDescriptor_PlayableId_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_BeatStart_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_BeatStop_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_BeatRange_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_MeasureStart_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_MeasureStop_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_MeasureRange_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_Speed_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_WaitForMe_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_CountInBars_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_IsImprov_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_Skill_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_ChordleChunk_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_Focus_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_FocusVal_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_MeasuredDimensionsVal_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_MeasuredDimensions_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_RetryAttempt_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_DrillDownAttempt_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_Voices_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_VoicesStr_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_IsScorePart_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_IsEntirePlayable_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_PlayableIndex_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new GradingOptionsObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class GradingOptionsObjectDescriptor_PlayableId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// PlayableId is a settable, non-nullable string with a null declared default. It is not
        /// observable, unlike BeatStart and the other range bounds.
        /// </summary>
        public GradingOptionsObjectDescriptor_PlayableId_Property(IZTypeMap typeMap) : base(typeMap, "PlayableId", "playableId", typeof(string), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// This GetValue shape is repeated by every property class in the file. Passing, say, a
        /// GradedStaff throws NullReferenceException with a message naming that type. Passing null
        /// throws from the o.GetType() call, because the message is built before the throw.
        /// </summary>
        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).PlayableId);
        }

        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).PlayableId) = (ZTypeDescriptor.RequireReference<string>(val, "PlayableId"));
        }
    }

    /// <summary>
    /// BeatStart and BeatStop are settable, observable long members with a default of 0. They are
    /// the writable inputs, while BeatRange next to them is exposed for reading only.
    /// </summary>
    public class GradingOptionsObjectDescriptor_BeatStart_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_BeatStart_Property(IZTypeMap typeMap) : base(typeMap, "BeatStart", "beatStart", typeof(long), ((long)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).BeatStart);
        }

        /// <summary>
        /// A null val becomes 0L. Any non-null val must be a boxed long, so (object)12L stores 12,
        /// while (object)12, a boxed int, throws InvalidCastException, because unboxing needs the
        /// exact value type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).BeatStart) = (long)(val ?? ((long)0));
        }
    }

    public class GradingOptionsObjectDescriptor_BeatStop_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_BeatStop_Property(IZTypeMap typeMap) : base(typeMap, "BeatStop", "beatStop", typeof(long), ((long)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).BeatStop);
        }

        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).BeatStop) = (long)(val ?? ((long)0));
        }
    }

    public class GradingOptionsObjectDescriptor_BeatRange_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// BeatRange is typed as BeatRange, has no SetValue override and is ignored on input and
        /// output. Through this descriptor it can only be read, and whatever the GradingOptions
        /// getter returns is passed back unchanged.
        /// </summary>
        public GradingOptionsObjectDescriptor_BeatRange_Property(IZTypeMap typeMap) : base(typeMap, "BeatRange", "beatRange", typeof(BeatRange), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).BeatRange);
        }
    }

    /// <summary>
    /// MeasureStart and MeasureStop follow the same long pattern as the beat bounds: settable,
    /// observable, default 0, and a null val stored as 0.
    /// </summary>
    public class GradingOptionsObjectDescriptor_MeasureStart_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_MeasureStart_Property(IZTypeMap typeMap) : base(typeMap, "MeasureStart", "measureStart", typeof(long), ((long)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).MeasureStart);
        }

        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).MeasureStart) = (long)(val ?? ((long)0));
        }
    }

    public class GradingOptionsObjectDescriptor_MeasureStop_Property : ZPropertyDescriptor
    {
        public GradingOptionsObjectDescriptor_MeasureStop_Property(IZTypeMap typeMap) : base(typeMap, "MeasureStop", "measureStop", typeof(long), ((long)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).MeasureStop);
        }

        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).MeasureStop) = (long)(val ?? ((long)0));
        }
    }

    public class GradingOptionsObjectDescriptor_MeasureRange_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// MeasureRange mirrors BeatRange. It is a read-only MeasureRange value that is kept out of
        /// input and output.
        /// </summary>
        public GradingOptionsObjectDescriptor_MeasureRange_Property(IZTypeMap typeMap) : base(typeMap, "MeasureRange", "measureRange", typeof(MeasureRange), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).MeasureRange);
        }
    }

    public class GradingOptionsObjectDescriptor_Speed_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Speed is a settable, observable int. Its SetValue stores 0 for null and requires a boxed
        /// int otherwise, so a boxed long or double throws InvalidCastException.
        /// </summary>
        public GradingOptionsObjectDescriptor_Speed_Property(IZTypeMap typeMap) : base(typeMap, "Speed", "speed", typeof(int), ((int)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).Speed);
        }

        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).Speed) = (int)(val ?? ((int)0));
        }
    }

    public class GradingOptionsObjectDescriptor_WaitForMe_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// WaitForMe is a read-only bool with a declared default of false, and it is ignored on
        /// input and output.
        /// </summary>
        public GradingOptionsObjectDescriptor_WaitForMe_Property(IZTypeMap typeMap) : base(typeMap, "WaitForMe", "waitForMe", typeof(bool), ((bool)false), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).WaitForMe);
        }
    }

    public class GradingOptionsObjectDescriptor_CountInBars_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// CountInBars is settable yet ignored on input and output, so only direct SetValue calls
        /// reach it. Null is stored as 0.
        /// </summary>
        public GradingOptionsObjectDescriptor_CountInBars_Property(IZTypeMap typeMap) : base(typeMap, "CountInBars", "countInBars", typeof(int), ((int)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).CountInBars);
        }

        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).CountInBars) = (int)(val ?? ((int)0));
        }
    }

    public class GradingOptionsObjectDescriptor_IsImprov_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// IsImprov is another read-only bool, kept out of input and output, with a declared
        /// default of false.
        /// </summary>
        public GradingOptionsObjectDescriptor_IsImprov_Property(IZTypeMap typeMap) : base(typeMap, "IsImprov", "isImprov", typeof(bool), ((bool)false), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).IsImprov);
        }
    }

    public class GradingOptionsObjectDescriptor_Skill_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The base is given a null default for this SkillLevel member, while SetValue substitutes
        /// SkillLevel.TotalBeginner when it is handed null. The declared default and the null
        /// fallback are therefore different values.
        /// </summary>
        public GradingOptionsObjectDescriptor_Skill_Property(IZTypeMap typeMap) : base(typeMap, "Skill", "skill", typeof(SkillLevel), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).Skill);
        }

        /// <summary>
        /// A null val is stored as SkillLevel.TotalBeginner. A non-null val is unboxed to
        /// SkillLevel, so a boxed value of an unrelated type such as a string throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).Skill) = (SkillLevel)(val ?? SkillLevel.TotalBeginner);
        }
    }

    public class GradingOptionsObjectDescriptor_ChordleChunk_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ChordleChunk is one of two shown members declared with isNullable: true, and it is typed
        /// as ScoreChunk. It is read-only and ignored on input and output.
        /// </summary>
        public GradingOptionsObjectDescriptor_ChordleChunk_Property(IZTypeMap typeMap) : base(typeMap, "ChordleChunk", "chordleChunk", typeof(ScoreChunk), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).ChordleChunk);
        }
    }

    public class GradingOptionsObjectDescriptor_Focus_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Focus is the only member here that is output-ignored but not input-ignored, so it can
        /// arrive on input yet is never written out. It is settable and observable.
        /// </summary>
        public GradingOptionsObjectDescriptor_Focus_Property(IZTypeMap typeMap) : base(typeMap, "Focus", "focus", typeof(GradingGroup), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).Focus);
        }

        /// <summary>
        /// A null val becomes GradingGroup.None, and other values are unboxed to GradingGroup. This
        /// setter writes only Focus, leaving FocusVal untouched.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).Focus) = (GradingGroup)(val ?? GradingGroup.None);
        }
    }

    public class GradingOptionsObjectDescriptor_FocusVal_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// FocusVal is a settable int that is visible on both input and output, unlike Focus. Null
        /// is stored as 0.
        /// </summary>
        public GradingOptionsObjectDescriptor_FocusVal_Property(IZTypeMap typeMap) : base(typeMap, "FocusVal", "focusVal", typeof(int), ((int)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).FocusVal);
        }

        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).FocusVal) = (int)(val ?? ((int)0));
        }
    }

    public class GradingOptionsObjectDescriptor_MeasuredDimensionsVal_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// MeasuredDimensionsVal is a settable int that is visible on input and output. It is
        /// loaded before MeasuredDimensions and assigned on its own by its own setter.
        /// </summary>
        public GradingOptionsObjectDescriptor_MeasuredDimensionsVal_Property(IZTypeMap typeMap) : base(typeMap, "MeasuredDimensionsVal", "measuredDimensionsVal", typeof(int), ((int)0), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).MeasuredDimensionsVal);
        }

        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).MeasuredDimensionsVal) = (int)(val ?? ((int)0));
        }
    }

    public class GradingOptionsObjectDescriptor_MeasuredDimensions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// MeasuredDimensions is typed as GradedDimensions and is settable but ignored on input and
        /// output. Only direct SetValue callers change it through this descriptor.
        /// </summary>
        public GradingOptionsObjectDescriptor_MeasuredDimensions_Property(IZTypeMap typeMap) : base(typeMap, "MeasuredDimensions", "measuredDimensions", typeof(GradedDimensions), ((object)null), new HashSet<string>(), ((IApiAuthorize)null), isNullable: false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).MeasuredDimensions);
        }

        /// <summary>
        /// A null val falls back to GradedDimensions.None, and any other value is unboxed to
        /// GradedDimensions. Only this member is written, so MeasuredDimensionsVal keeps whatever
        /// value it already had.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (((o as GradingOptions) ?? throw new NullReferenceException(string.Format("{0} is not a GradingOptions", o.GetType()))).MeasuredDimensions) = (GradedDimensions)(val ?? GradedDimensions.None);
        }
    }
}
