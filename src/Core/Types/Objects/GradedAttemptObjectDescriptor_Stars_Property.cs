/*
 * Exposes GradedAttempt.Stars, an int, as a settable descriptor that is flagged input-ignored but
 * not output-ignored.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Stars_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Stars_Property(IZTypeMap typeMap) : base(typeMap, "Stars", "stars", typeof(int), 0, new HashSet<string>() { null }, null, false)
    {
        IsInputIgnored = true;
        IsSettable = true;
    }

    public override object GetValue(object o)
    {
        // A null target and a target of another type both throw NullReferenceException.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Stars;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // Null stores 0. Any other val must be a boxed int, so a boxed short 3 or long 3 throws
        // InvalidCastException.
        graded.Stars = (int)(val ?? 0);
    }
}
