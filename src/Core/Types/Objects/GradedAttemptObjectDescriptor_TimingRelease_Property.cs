/*
 * Exposes GradedAttempt.TimingRelease, a decimal, as a settable and observable descriptor, giving
 * decimal.Zero to the base constructor.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_TimingRelease_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_TimingRelease_Property(IZTypeMap typeMap) : base(typeMap, "TimingRelease", "timingRelease", typeof(decimal), decimal.Zero, new HashSet<string>(), null, false)
    {
        IsSettable = true;
        IsObservable = true;
    }

    public override object GetValue(object o)
    {
        // A target of another type throws NullReferenceException naming its type; a null target
        // fails earlier, in o.GetType().
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.TimingRelease;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // Null resets the value to decimal.Zero. A boxed int 1 is rejected by the unboxing cast
        // with InvalidCastException.
        graded.TimingRelease = (decimal)(val ?? decimal.Zero);
    }
}
