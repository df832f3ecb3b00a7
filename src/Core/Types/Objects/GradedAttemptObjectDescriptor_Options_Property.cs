/*
 * Exposes GradedAttempt.Options, a GradingOptions reference, as a settable descriptor. Reads
 * return the property directly, and writes go through ZTypeDescriptor.RequireReference.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_Options_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_Options_Property(IZTypeMap typeMap) : base(typeMap, "Options", "options", typeof(GradingOptions), null, new HashSet<string>() { null }, null, false)
    {
        IsSettable = true;
    }

    public override object GetValue(object o)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.Options;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // No fallback is substituted for null here, unlike the value-type setters. Instead, val
        // and the name "Options" go to RequireReference, and its result is stored.
        graded.Options = ZTypeDescriptor.RequireReference<GradingOptions>(val, "Options");
    }
}
