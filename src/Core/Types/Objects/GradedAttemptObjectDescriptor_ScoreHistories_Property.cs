/*
 * Exposes GradedAttempt.ScoreHistories, a List<UserScoreHistory>, as a settable descriptor. It
 * reads the property directly and writes through ZTypeDescriptor.RequireReference.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_ScoreHistories_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_ScoreHistories_Property(IZTypeMap typeMap) : base(typeMap, "ScoreHistories", "scoreHistories", typeof(List<UserScoreHistory>), null, new HashSet<string>(), null, false)
    {
        IsSettable = true;
    }

    public override object GetValue(object o)
    {
        // For a null target, o.GetType() throws NullReferenceException before the message is
        // built. Other targets of the wrong type get a message naming their type.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.ScoreHistories;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // The whole list is replaced by RequireReference's result; this setter does no
        // element-by-element merge.
        graded.ScoreHistories = ZTypeDescriptor.RequireReference<List<UserScoreHistory>>(val, "ScoreHistories");
    }
}
