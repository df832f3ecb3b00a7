/*
 * Exposes the string GradedAttempt.SongGenre as read-only and observable, with MetricName "genre"
 * rather than either of the property's own names.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_SongGenre_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_SongGenre_Property(IZTypeMap typeMap) : base(typeMap, "SongGenre", "songGenre", typeof(string), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsObservable = true;
        MetricName = "genre";
    }

    public override object GetValue(object o)
    {
        // A null target, or one of another type, throws NullReferenceException; GradedAttempt
        // subclasses pass the as-cast.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.SongGenre;
    }
}
