/*
 * Exposes GradedAttempt.TimingAttack, a decimal, as a settable and observable descriptor whose
 * accessors read and write it on the cast target.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_TimingAttack_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_TimingAttack_Property(IZTypeMap typeMap) : base(typeMap, "TimingAttack", "timingAttack", typeof(decimal), decimal.Zero, new HashSet<string>(), null, false)
    {
        IsSettable = true;
        IsObservable = true;
    }

    public override object GetValue(object o)
    {
        // A null target, or one that is not a GradedAttempt, throws NullReferenceException.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.TimingAttack;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // Null stores decimal.Zero. Otherwise val must be a boxed decimal, so a boxed double 0.25
        // throws InvalidCastException instead of being converted.
        graded.TimingAttack = (decimal)(val ?? decimal.Zero);
    }
}
