/*
 * Exposes the string GradedAttempt.Skill as read-only and observable, with MetricName "skill",
 * flagged as ignored for input and output.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Skill_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Skill_Property(IZTypeMap typeMap) : base(typeMap, "Skill", "skill", typeof(string), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsObservable = true;
        MetricName = "skill";
    }

    public override object GetValue(object o)
    {
        // Any target that is not a GradedAttempt throws NullReferenceException naming its runtime
        // type.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Skill;
    }
}
