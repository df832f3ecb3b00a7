/*
 * Exposes the string GradedAttempt.KeyName as read-only and observable, with MetricName "key_sig",
 * which differs from the property names "KeyName" and "keyName".
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_KeyName_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_KeyName_Property(IZTypeMap typeMap) : base(typeMap, "KeyName", "keyName", typeof(string), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsObservable = true;
        MetricName = "key_sig";
    }

    public override object GetValue(object o)
    {
        // The cast throws NullReferenceException for a null target or one of another type.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.KeyName;
    }
}
