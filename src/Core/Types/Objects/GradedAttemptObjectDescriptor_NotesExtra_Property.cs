/*
 * Exposes GradedAttempt.NotesExtra, a uint, as a settable and observable descriptor whose two
 * accessors both begin with the same GradedAttempt cast.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_NotesExtra_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_NotesExtra_Property(IZTypeMap typeMap) : base(typeMap, "NotesExtra", "notesExtra", typeof(uint), 0u, new HashSet<string>(), null, false)
    {
        IsSettable = true;
        IsObservable = true;
    }

    public override object GetValue(object o)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.NotesExtra;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // A null val resets the count to 0u. A boxed long or int is rejected, since unboxing needs
        // the exact uint type.
        graded.NotesExtra = (uint)(val ?? 0u);
    }
}
