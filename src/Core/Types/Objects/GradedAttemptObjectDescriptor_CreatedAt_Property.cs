/*
 * Exposes GradedAttempt.CreatedAt, a DateTime, as a settable ZPropertyDescriptor that casts its
 * target and reads or writes the property directly.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), null, new HashSet<string>(), null, false)
    {
        IsSettable = true;
    }

    public override object GetValue(object o)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.CreatedAt;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // A null val stores default(DateTime), which is DateTime.MinValue. Any other val must be a
        // boxed DateTime, or the unboxing cast throws InvalidCastException.
        graded.CreatedAt = (DateTime)(val ?? default(DateTime));
    }
}
