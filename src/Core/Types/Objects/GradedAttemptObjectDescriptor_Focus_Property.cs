/*
 * Exposes GradedAttempt.Focus, typed GradingGroup, as a read-only observable descriptor with
 * MetricName "focus", flagged as ignored for input and output.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Focus_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Focus_Property(IZTypeMap typeMap) : base(typeMap, "Focus", "focus", typeof(GradingGroup), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsObservable = true;
        MetricName = "focus";
    }

    public override object GetValue(object o)
    {
        // A target of any other type fails here with a NullReferenceException that carries its
        // type name.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Focus;
    }
}
