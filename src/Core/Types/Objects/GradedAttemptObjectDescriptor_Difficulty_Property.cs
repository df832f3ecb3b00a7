/*
 * Exposes GradedAttempt.Difficulty, a string, as read-only and observable with MetricName
 * "difficulty". It is flagged as ignored for input and output.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Difficulty_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Difficulty_Property(IZTypeMap typeMap) : base(typeMap, "Difficulty", "difficulty", typeof(string), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsObservable = true;
        MetricName = "difficulty";
    }

    public override object GetValue(object o)
    {
        // Any target other than a GradedAttempt throws NullReferenceException naming that target's
        // runtime type.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Difficulty;
    }
}
