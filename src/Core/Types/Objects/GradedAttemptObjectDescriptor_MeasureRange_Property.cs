/*
 * Exposes GradedAttempt.MeasureRange, typed MeasureRange, for reading only, with the descriptor
 * flagged input- and output-ignored.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_MeasureRange_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_MeasureRange_Property(IZTypeMap typeMap) : base(typeMap, "MeasureRange", "measureRange", typeof(MeasureRange), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
        // Only GradedAttempt targets or their subclasses get through. Others throw
        // NullReferenceException naming their runtime type, and null throws in o.GetType().
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.MeasureRange;
    }
}
