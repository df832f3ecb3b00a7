/*
 * Exposes GradedAttempt.AllMarks, a List<GradedMark>, for reading only through GetValue, with the
 * descriptor flagged input- and output-ignored.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_AllMarks_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_AllMarks_Property(IZTypeMap typeMap) : base(typeMap, "AllMarks", "allMarks", typeof(List<GradedMark>), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
        // The cast fails with NullReferenceException for any target that is not a GradedAttempt.
        // For a null target, the o.GetType() call throws first.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.AllMarks;
    }
}
