/*
 * Bundles the outcome of grading one attempt: its session, graded attempt, suggested replay,
 * unlocked achievements and skills. ForSession runs the steps in order: create the attempt from
 * the options, grade the played notes, record it as completed on the session, require at least one
 * score history, then apply skill attribution before returning the result.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Engagement;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Grading.Gradings;

public class GradingResult : TransientObject {
    [ApiFormat]
    public UserScoreSession Session { get; set; }

    [ApiFormat]
    public GradedAttempt Attempt { get; set; }

    [ApiFormat]
    public GradingOptions SuggestedReplay { get; set; }

    [ApiFormat]
    public bool OnboardingCompleted { get; set; }

    public UserSkillSet Skills { get; set; }

    /// <summary>
    /// Loads the user's skills for the attempt's instrument and score anew on each call.
    /// </summary>
    [ApiFormat]
    public Task<UserSkillSet> GetSkills() {
        return UserSkillSet.ForUser(this.Context, this.Session.UserId, this.Attempt.ExpectedScorePart.Instrument, this.Session.ScorePartScoreId);
    }

    [ApiFormat]
    public List<AchievementKind> UnlockedAchievements { get; set; } = new();

    public static async Task<GradingResult> ForSession(IZContext context, UserScoreSession session, List<PlayedNote> notes, GradingOptions opts) {
        var attempt = session.CreateAttempt(opts);
        session.Log.Information("[ATTEMPT] created #{num} {id}", session.AttemptCount, attempt.Id);

        attempt.Grade(notes.ToArray());

        session.AddCompletedAttempt(attempt);
        // Skill attribution works from the score histories, so an attempt that produced none
        // throws instead of being attributed.
        if (!attempt.ScoreHistories.Any()) {
            throw new SystemException($"No histories for opts {opts.Id}");
        }
        await SkillAttribution.Apply(context, session.ScorePart, session, attempt, attempt.ScoreHistories.ToArray());
        return new() { Context = context, Session = session, Attempt = attempt };
    }

    public GradingResult() : base(null) { }
}
