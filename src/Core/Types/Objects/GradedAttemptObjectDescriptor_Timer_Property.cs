/*
 * Exposes GradedAttempt.Timer, a GradeTimer, for reading only. The descriptor is ignored for input
 * and output, and null is passed to the base.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Timer_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Timer_Property(IZTypeMap typeMap) : base(typeMap, "Timer", "timer", typeof(GradeTimer), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
        // A target that is not a GradedAttempt, or a null target, throws NullReferenceException
        // here.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Timer;
    }
}
