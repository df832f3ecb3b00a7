/*
 * Exposes GradedAttempt.Timing, a short, as a settable and observable descriptor, with (short)0
 * given to the base constructor.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Timing_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Timing_Property(IZTypeMap typeMap) : base(typeMap, "Timing", "timing", typeof(short), (short)0, new HashSet<string>(), null, false)
    {
        IsSettable = true;
        IsObservable = true;
    }

    public override object GetValue(object o)
    {
        // Both accessors repeat this cast, so a read and a write fail the same way on a null
        // target or one of another type.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Timing;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // Null writes 0. A boxed int cannot be passed even when its value fits, since unboxing
        // demands an exact short.
        graded.Timing = (short)(val ?? (short)0);
    }
}
