/*
 * Exposes each property of Veldetro.Core.Grading.Graded.GradedNote to the IZ type map through its
 * own ZPropertyDescriptor subclass. Each constructor gives the base class the PascalCase and
 * camelCase names, the CLR type and a default value, then sets flags on the descriptor. GetValue
 * casts the incoming object to GradedNote and reads the matching property directly. Where SetValue
 * is overridden, it casts the same way and writes the property. In this file only the descriptors
 * that set IsSettable override SetValue, so KeyId, ItemId, Uuid, EventProperties, EventTags and
 * Log can only be read through their descriptors.
 */
namespace Veldetro.Core.Types.Objects
{
    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.NotesHit.
    public class GradedNoteObjectDescriptor_NotesHit_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The 0u default passed to the base is the same value SetValue falls back to when val is
        /// null, so a cleared NotesHit and an unset one both read as zero. Keep the two in step if
        /// the type changes.
        /// </summary>
        public GradedNoteObjectDescriptor_NotesHit_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NotesHit", "notesHit", typeof(uint), 0u, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            // IsObservable is set only on the three uint counters in this file (NotesHit,
            // NoteCount, NotesExtra). Options, Id, Context and the read-only descriptors leave it
            // unset.
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        /// <summary>
        /// If o is not a GradedNote, the as-cast yields null and the ?? throws a
        /// NullReferenceException whose message names the argument's runtime type.
        /// </summary>
        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).NotesHit;

        /// <summary>
        /// The cast unboxes, so val must be a boxed uint exactly. Null becomes 0u and a boxed 7u
        /// stores 7, but a boxed int 7 throws InvalidCastException instead of converting.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).NotesHit = (uint)(val ?? 0u);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.NoteCount.
    public class GradedNoteObjectDescriptor_NoteCount_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// typeof(uint), the 0u default and the (uint) cast in SetValue must all name the same
        /// type, or writes through this descriptor fail at the unbox.
        /// </summary>
        public GradedNoteObjectDescriptor_NoteCount_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NoteCount", "noteCount", typeof(uint), 0u, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).NoteCount;

        /// <summary>
        /// As with NotesHit, null resets NoteCount to 0u. The value is stored as given, with no
        /// check against NotesHit or NotesExtra.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).NoteCount = (uint)(val ?? 0u);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.NotesExtra.
    public class GradedNoteObjectDescriptor_NotesExtra_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_NotesExtra_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NotesExtra", "notesExtra", typeof(uint), 0u, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).NotesExtra;

        /// <summary>
        /// Because val must already be a uint, NotesExtra can only receive 0 to 4294967295 through
        /// this path. A negative number cannot arrive here without first failing the unbox.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).NotesExtra = (uint)(val ?? 0u);
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.Options.
    public class GradedNoteObjectDescriptor_Options_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Options is the only GradingOptions-typed descriptor in this file, and its default is
        /// null, so SetValue applies no fallback value for it.
        /// </summary>
        public GradedNoteObjectDescriptor_Options_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Options", "options", typeof(Veldetro.Core.Grading.Gradings.GradingOptions), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            // Options sets both ignore flags together with IsSettable, so it still overrides
            // SetValue and can be written through the descriptor.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).Options;

        /// <summary>
        /// Reference-typed properties pass val and the property name to
        /// ZTypeDescriptor.RequireReference, instead of the ?? default used by the numeric
        /// counters.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).Options = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Grading.Gradings.GradingOptions>(val, "Options");
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.Id.
    public class GradedNoteObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Id is settable and inherited but sets neither ignore flag, unlike KeyId, ItemId and Uuid
        /// below.
        /// </summary>
        public GradedNoteObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).Id;

        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.KeyId.
    public class GradedNoteObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId passes true as the final base constructor argument; every other descriptor in this
        /// file passes false.
        /// </summary>
        public GradedNoteObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            // KeyId does not set IsSettable and does not override SetValue, so it is read-only
            // through this descriptor.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).KeyId;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.ItemId.
    public class GradedNoteObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// ItemId has the same flags as KeyId but passes false as the final base argument.
        /// </summary>
        public GradedNoteObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).ItemId;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.Uuid.
    public class GradedNoteObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid repeats the ItemId setup exactly, differing only in names and in the member
        /// GetValue reads.
        /// </summary>
        public GradedNoteObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).Uuid;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.EventProperties.
    public class GradedNoteObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties and EventTags are both declared as Dictionary&lt;string, object&gt; with
        /// identical flags; only their names and the members read differ.
        /// </summary>
        public GradedNoteObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).EventProperties;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.EventTags.
    public class GradedNoteObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).EventTags;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.Log.
    public class GradedNoteObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed to IZLogger and is read-only here. By contrast, Context overrides SetValue
        /// despite sharing Log's ignore flags.
        /// </summary>
        public GradedNoteObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).Log;
    }

    /// Property descriptor for the property Veldetro.Core.Grading.Graded.GradedNote.Context.
    public class GradedNoteObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public GradedNoteObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue(object? o) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).Context;

        /// <summary>
        /// Context is written through RequireReference&lt;IZContext&gt; with "Context" as the name
        /// argument, the same path Options and Id use.
        /// </summary>
        public override void SetValue(object? o, object? val) => (o as Veldetro.Core.Grading.Graded.GradedNote ?? throw new System.NullReferenceException($"{o.GetType()} is not a GradedNote")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
    }
}
