/*
 * Reads the bool GradedAttempt.IsAttemptComplete through a ZPropertyDescriptor that is ignored for
 * input and output and overrides only GetValue.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_IsAttemptComplete_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_IsAttemptComplete_Property(IZTypeMap typeMap) : base(typeMap, "IsAttemptComplete", "isAttemptComplete", typeof(bool), false, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
        // Subclasses of GradedAttempt pass the as-cast. Other targets raise NullReferenceException
        // rather than InvalidCastException.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.IsAttemptComplete;
    }
}
