/*
 * Exposes GradedAttempt.NotesHit, a uint, as a settable and observable descriptor, with 0u given
 * to the base constructor.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_NotesHit_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_NotesHit_Property(IZTypeMap typeMap) : base(typeMap, "NotesHit", "notesHit", typeof(uint), 0u, new HashSet<string>(), null, false)
    {
        IsSettable = true;
        IsObservable = true;
    }

    public override object GetValue(object o)
    {
        // A target that is not a GradedAttempt throws NullReferenceException naming its type; a
        // null target fails in o.GetType().
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.NotesHit;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // Null writes 0u. A negative value cannot arrive, because only a boxed uint survives this
        // unboxing cast.
        graded.NotesHit = (uint)(val ?? 0u);
    }
}
