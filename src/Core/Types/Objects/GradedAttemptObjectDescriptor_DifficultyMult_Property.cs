/*
 * Exposes GradedAttempt.DifficultyMult, a double, for reading only. The descriptor is input- and
 * output-ignored, and GetValue returns the value boxed as object.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_DifficultyMult_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_DifficultyMult_Property(IZTypeMap typeMap) : base(typeMap, "DifficultyMult", "difficultyMult", typeof(double), 0.0d, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
        // A target that is not a GradedAttempt ends in NullReferenceException; a null target fails
        // inside o.GetType().
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.DifficultyMult;
    }
}
