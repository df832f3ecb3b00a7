/*
 * Exposes GradedAttempt.Minutes, a double, as a settable and observable descriptor whose accessors
 * read and write the property on the cast target.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Minutes_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Minutes_Property(IZTypeMap typeMap) : base(typeMap, "Minutes", "minutes", typeof(double), 0.0d, new HashSet<string>(), null, false)
    {
        IsSettable = true;
        IsObservable = true;
    }

    public override object GetValue(object o)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Minutes;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // Null stores 0.0. Otherwise val must be a boxed double, so a boxed int 3 or a float 1.5f
        // throws InvalidCastException on unboxing.
        graded.Minutes = (double)(val ?? 0.0d);
    }
}
