using IZ.Core.Api;
using IZ.Core.Api.Types;
using System.Collections.Generic;
using Veldetro.Core.Songs.Scores.Changes;
#nullable enable

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Object Descriptor for ScoreTempo.
    /// </summary>
    public class ScoreTempoObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">Owning type map.</param>
        public ScoreTempoObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScoreTempo", "ScoreTempoInput", typeof(Veldetro.Core.Songs.Scores.Changes.ScoreTempo), false, false, default )
        {
            // Unlike the segment descriptor, this one passes false, false and default as its last
            // base-constructor arguments and registers no relation.
            LoadProperty(new ScoreTempoObjectDescriptor_Bpm_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Qpb_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_QuarterNotesPerMinute_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Divisions_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Dpm_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_TimePerQuarterNote_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_TimePerBeat_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Ts_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Td_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Te_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_MeasureBeatDuration_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_SingleBeatDuration_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_MeasureTimeDuration_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_TimeSig_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_TimeSignature_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_SwingDelay_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Swing_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ScoreTempoObjectDescriptor_Context_Property(typeMap));
        }
    }


    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreTempo.Bpm.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Bpm_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreTempoObjectDescriptor_Bpm_Property(IZTypeMap typeMap) : base(typeMap, "Bpm", "bpm", typeof(double), (double)120, new HashSet<string>(), null, false)
        {
            // The setter unboxes through double?, so only a boxed double or null is accepted. A
            // boxed int such as 120 throws InvalidCastException.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreTempo")).Bpm;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreTempo")).Bpm = (double?)val ?? 0d;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreTempo.Qpb.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Qpb_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreTempoObjectDescriptor_Qpb_Property(IZTypeMap typeMap) : base(typeMap, "Qpb", "qpb", typeof(double), (double)0, new HashSet<string>(), null, false)
        {
            // Only a boxed double or null is accepted, and null stores 0, which matches the
            // declared default.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            // A wrong or null object fails with NullReferenceException rather than a cast error.
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreTempo")).Qpb;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreTempo")).Qpb = (double?)val ?? 0d;
        }
    

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreTempo.QuarterNotesPerMinute.
    /// </summary>
    public class ScoreTempoObjectDescriptor_QuarterNotesPerMinute_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreTempoObjectDescriptor_QuarterNotesPerMinute_Property(IZTypeMap typeMap) : base(typeMap, "QuarterNotesPerMinute", "quarterNotesPerMinute", typeof(double), (double)0, new HashSet<string>(), null, false)
        {
            // Hidden and read-only through this descriptor, with no SetValue override.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreTempo")).QuarterNotesPerMinute;
        }

    }

    /// <summary>
    /// ZPropertyDescriptor implementation for ScoreTempo.Divisions.
    /// </summary>
    public class ScoreTempoObjectDescriptor_Divisions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeMap">The type map owning this instance.</param>
        public ScoreTempoObjectDescriptor_Divisions_Property(IZTypeMap typeMap) : base(typeMap, "Divisions", "divisions", typeof(long), 128L, new HashSet<string>(), null, false)
        {
            // The setter unboxes through long?, so a boxed int such as 128 throws
            // InvalidCastException. Only a boxed long or null is accepted.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the current value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <returns>Current value for this property.</returns>
        /// <exception cref="System.NullReferenceException" />
        public override object? GetValue(object o)
        {
            return ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreTempo")).Divisions;
        }

        /// <summary>
        /// Sets the value for this property for the given object instance.
        /// </summary>
        /// <param name="o">Object containing this property.</param>
        /// <param name="val">New value for this property.</param>
        /// <exception cref="System.NullReferenceException" />
        /// <exception cref="System.ArgumentException" />
        public override void SetValue(object o, object? val)
        {
           ((o as Veldetro.Core.Songs.Scores.Changes.ScoreTempo) ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreTempo")).Divisions = (long?)val ?? 0L;
        }
    

    }
}
