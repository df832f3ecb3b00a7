/*
 * Exposes GradedAttempt.FeedbackPassingLevel, a SkillLevel, through a descriptor that is settable
 * yet flagged input- and output-ignored.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_FeedbackPassingLevel_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_FeedbackPassingLevel_Property(IZTypeMap typeMap) : base(typeMap, "FeedbackPassingLevel", "feedbackPassingLevel", typeof(SkillLevel), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsSettable = true;
    }

    public override object GetValue(object o)
    {
        // A null target, or one that is not a GradedAttempt, throws NullReferenceException before
        // anything is read.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.FeedbackPassingLevel;
    }

    public override void SetValue(object o, object val)
    {
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        // A null val is stored as SkillLevel.TotalBeginner, not as the null given to the base
        // constructor. Any other val must cast to SkillLevel.
        graded.FeedbackPassingLevel = (SkillLevel)(val ?? SkillLevel.TotalBeginner);
    }
}
