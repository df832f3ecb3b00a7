/*
 * Describes Veldetro.Core.Grading.Graded.GradedStaff to the IZ type map.
 * GradedStaffObjectDescriptor registers the type under "GradedStaff" and "GradedStaffInput", and
 * its constructor builds 29 property descriptors, each with the same typeMap, adding each through
 * LoadProperty. Each property descriptor gives ZPropertyDescriptor its names, CLR type and
 * default, sets flags, and after an as-cast reads or writes the GradedStaff property directly.
 * Value-typed setters map a null value to that type's zero, while reference-typed setters hand the
 * value to ZTypeDescriptor.RequireReference. In this file PlayedNotes, PendingMeasure, IsComplete
 * and GradedChildren leave IsSettable unset and have no SetValue.
 */
namespace Veldetro.Core.Types.Objects
{
    /// Object descriptor for the object Veldetro.Core.Grading.Graded.GradedStaff.
    public class GradedStaffObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// The base receives false, false and 0 as its last three arguments. The constructor
        /// forwards the same typeMap to every property descriptor, so all of them are bound to one
        /// map.
        /// </summary>
        public GradedStaffObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GradedStaff", "GradedStaffInput", typeof(Veldetro.Core.Grading.Graded.GradedStaff), false, false, 0)
        {
            // Each LoadProperty call gets a freshly constructed descriptor, so two
            // GradedStaffObjectDescriptor instances never share property descriptor objects.
            LoadProperty(new GradedStaffObjectDescriptor_StaffIndex_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_AttemptId_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Attempt_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_ExpectedStaff_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_GradedMeasures_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_PlayedNotes_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_PendingMeasure_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_IsComplete_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_GradedChildren_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Points_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Score_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Accuracy_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Timing_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Dynamics_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_TimingAttack_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_TimingRelease_Property(typeMap));
            // This NotesHit descriptor is a separate class from
            // GradedNoteObjectDescriptor_NotesHit_Property. Its flags and default match, but its
            // casts target GradedStaff, so neither descriptor can be used on the other's objects.
            LoadProperty(new GradedStaffObjectDescriptor_NotesHit_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_NoteCount_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_NotesExtra_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_NotesMissed_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Options_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new GradedStaffObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.StaffIndex.
    public class GradedStaffObjectDescriptor_StaffIndex_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// StaffIndex is a long with default 0L. Like AttemptId, Attempt, ExpectedStaff and
        /// GradedMeasures, it sets IsSettable without IsInherited.
        /// </summary>
        public GradedStaffObjectDescriptor_StaffIndex_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "StaffIndex", "staffIndex", typeof(long), 0L, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// If o is a GradedNote or any other type that is not a GradedStaff, the as-cast gives null
        /// and the ?? throws a NullReferenceException naming that runtime type.
        /// </summary>
        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).StaffIndex;

        /// <summary>
        /// The cast unboxes only a boxed long: null gives 0 and a boxed 3L gives 3, but a boxed int
        /// 3 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).StaffIndex = (long)(val ?? 0L);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.AttemptId.
    public class GradedStaffObjectDescriptor_AttemptId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// AttemptId is a plain settable string that is not ignored for input or output, while the
        /// Attempt object described next is ignored both ways.
        /// </summary>
        public GradedStaffObjectDescriptor_AttemptId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AttemptId", "attemptId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).AttemptId;

        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).AttemptId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "AttemptId");
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.Attempt.
    public class GradedStaffObjectDescriptor_Attempt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Attempt (GradedAttempt) and ExpectedStaff (Staff) set both ignore flags yet remain
        /// settable, so each keeps a SetValue override.
        /// </summary>
        public GradedStaffObjectDescriptor_Attempt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Attempt", "attempt", typeof(Veldetro.Core.Grading.Graded.GradedAttempt), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Attempt;

        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Attempt = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Grading.Graded.GradedAttempt>(val, "Attempt");
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.ExpectedStaff.
    public class GradedStaffObjectDescriptor_ExpectedStaff_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public GradedStaffObjectDescriptor_ExpectedStaff_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ExpectedStaff", "expectedStaff", typeof(Veldetro.Core.Songs.Scores.Staff), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).ExpectedStaff;

        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).ExpectedStaff = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Staff>(val, "ExpectedStaff");
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.GradedMeasures.
    public class GradedStaffObjectDescriptor_GradedMeasures_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// GradedMeasures is the only descriptor here whose HashSet argument is not empty; its
        /// collection initializer adds a single null entry.
        /// </summary>
        public GradedStaffObjectDescriptor_GradedMeasures_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GradedMeasures", "gradedMeasures", typeof(System.Collections.Generic.List<Veldetro.Core.Grading.Graded.GradedMeasure>), null, new System.Collections.Generic.HashSet<string> { null }, null, false)
        {
            IsSettable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).GradedMeasures;

        /// <summary>
        /// The list value goes through RequireReference typed to List&lt;GradedMeasure&gt;, with
        /// "GradedMeasures" as the name argument.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).GradedMeasures = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Grading.Graded.GradedMeasure>>(val, "GradedMeasures");
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.PlayedNotes.
    public class GradedStaffObjectDescriptor_PlayedNotes_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// PlayedNotes is a List&lt;PlayedNote&gt; from Veldetro.Core.Recording. It is inherited
        /// but has no IsSettable, so this descriptor only reads it.
        /// </summary>
        public GradedStaffObjectDescriptor_PlayedNotes_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PlayedNotes", "playedNotes", typeof(System.Collections.Generic.List<Veldetro.Core.Recording.PlayedNote>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).PlayedNotes;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.PendingMeasure.
    public class GradedStaffObjectDescriptor_PendingMeasure_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// PendingMeasure is the only descriptor in this file that passes true as the final base
        /// argument. It sets neither IsSettable nor IsInherited.
        /// </summary>
        public GradedStaffObjectDescriptor_PendingMeasure_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PendingMeasure", "pendingMeasure", typeof(Veldetro.Core.Grading.Graded.GradedMeasure), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).PendingMeasure;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.IsComplete.
    public class GradedStaffObjectDescriptor_IsComplete_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The boxed false passed as IsComplete's default matches the bool type. Like
        /// PendingMeasure, IsComplete is ignored both ways and is neither settable nor inherited.
        /// </summary>
        public GradedStaffObjectDescriptor_IsComplete_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "IsComplete", "isComplete", typeof(bool), false, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).IsComplete;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.GradedChildren.
    public class GradedStaffObjectDescriptor_GradedChildren_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// GradedChildren is declared as List&lt;IGradedObject&gt;, an interface-typed list, and is
        /// inherited and read-only through this descriptor.
        /// </summary>
        public GradedStaffObjectDescriptor_GradedChildren_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GradedChildren", "gradedChildren", typeof(System.Collections.Generic.List<Veldetro.Core.Grading.Graded.IGradedObject>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).GradedChildren;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.Points.
    public class GradedStaffObjectDescriptor_Points_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Points is the only ulong in this file, with default 0ul. SetValue needs a boxed ulong,
        /// so a boxed uint or long is rejected at the unbox.
        /// </summary>
        public GradedStaffObjectDescriptor_Points_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Points", "points", typeof(ulong), 0ul, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Points;

        /// <summary>
        /// For example, a null val stores 0 and a boxed 1500ul stores 1500, but a boxed 1500L
        /// throws InvalidCastException.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Points = (ulong)(val ?? 0ul);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.Score.
    public class GradedStaffObjectDescriptor_Score_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Score, Accuracy, Timing and Dynamics share type short, default (short)0 and the
        /// settable, inherited and observable flags; only the names and the members accessed
        /// differ.
        /// </summary>
        public GradedStaffObjectDescriptor_Score_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(short), (short)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Score;

        /// <summary>
        /// The fallback is written (short)0 so that a null val boxes a short, which the (short)
        /// unbox accepts. A bare 0 would box an int and throw InvalidCastException when val is
        /// null.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Score = (short)(val ?? (short)0);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.Accuracy.
    public class GradedStaffObjectDescriptor_Accuracy_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public GradedStaffObjectDescriptor_Accuracy_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Accuracy", "accuracy", typeof(short), (short)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Accuracy;

        /// <summary>
        /// Accuracy accepts any short from -32768 to 32767, and no range check is made on the way
        /// in.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Accuracy = (short)(val ?? (short)0);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.Timing.
    public class GradedStaffObjectDescriptor_Timing_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public GradedStaffObjectDescriptor_Timing_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Timing", "timing", typeof(short), (short)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Timing;

        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Timing = (short)(val ?? (short)0);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.Dynamics.
    public class GradedStaffObjectDescriptor_Dynamics_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public GradedStaffObjectDescriptor_Dynamics_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Dynamics", "dynamics", typeof(short), (short)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Dynamics;

        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).Dynamics = (short)(val ?? (short)0);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.TimingAttack.
    public class GradedStaffObjectDescriptor_TimingAttack_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// TimingAttack and TimingRelease are the only decimal properties in this file, both with
        /// default 0m and the settable, inherited and observable flags.
        /// </summary>
        public GradedStaffObjectDescriptor_TimingAttack_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TimingAttack", "timingAttack", typeof(decimal), 0m, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).TimingAttack;

        /// <summary>
        /// The cast requires a boxed decimal: 0.25m is stored as is, while a boxed double 0.25
        /// throws InvalidCastException instead of converting.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).TimingAttack = (decimal)(val ?? 0m);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.TimingRelease.
    public class GradedStaffObjectDescriptor_TimingRelease_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public GradedStaffObjectDescriptor_TimingRelease_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TimingRelease", "timingRelease", typeof(decimal), 0m, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).TimingRelease;

        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).TimingRelease = (decimal)(val ?? 0m);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedStaff.NotesHit.
    public class GradedStaffObjectDescriptor_NotesHit_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// This descriptor has the same uint type, 0u default and flags as GradedNote's NotesHit
        /// descriptor, but is bound to GradedStaff. Its range is 0 to 4294967295.
        /// </summary>
        public GradedStaffObjectDescriptor_NotesHit_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NotesHit", "notesHit", typeof(uint), 0u, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).NotesHit;

        /// <summary>
        /// A null val writes 0u to GradedStaff.NotesHit, matching the default given at
        /// construction.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedStaff ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedStaff")).NotesHit = (uint)(val ?? 0u);
    }
}
