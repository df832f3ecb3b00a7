/*
 * Exposes GradedAttempt.Staves, a List<GradedStaff>, as a settable descriptor. Reads return the
 * property, and writes replace it with RequireReference's result.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Staves_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Staves_Property(IZTypeMap typeMap) : base(typeMap, "Staves", "staves", typeof(List<GradedStaff>), null, new HashSet<string>() { null }, null, false)
    {
        IsSettable = true;
    }

    public override object GetValue(object o)
    {
        // A target of another type throws NullReferenceException naming its type.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Staves;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // Null gets no local fallback here; handling it is left to
        // ZTypeDescriptor.RequireReference, which also receives the name "Staves".
        graded.Staves = ZTypeDescriptor.RequireReference<List<GradedStaff>>(val, "Staves");
    }
}
