/*
 * Exposes GradedAttempt.Score, a short, as a settable and observable descriptor whose accessors
 * work directly on the cast target.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Score_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(short), (short)0, new HashSet<string>(), null, false)
    {
        IsSettable = true;
        IsObservable = true;
    }

    public override object GetValue(object o)
    {
        // A null target, or one of another type, throws NullReferenceException.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Score;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // Null stores 0. Otherwise val must be a boxed short, so a boxed int 100 fails with
        // InvalidCastException rather than being narrowed.
        graded.Score = (short)(val ?? (short)0);
    }
}
