/*
 * Builds exercise rounds from a score part and later grades a client's response against them.
 * BuildPreparation picks seeded targets for the exercise kind and records their ids, beat range,
 * skill and tempo. Complete takes that stored preparation and validates the response. It then
 * either returns an earlier attempt with the same client attempt id or creates a new graded
 * attempt. ApplyEvaluator rebuilds the round from the part and the stored seed and targets to fill
 * that attempt. The attempt is then added to the session and stamped, and it credits mastery and
 * any lesson challenge before an analytics event is emitted. Both paths call EnsureScoreKind, so
 * the song's exercise kind must match the requested kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Cryptography;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.Exercises;

public static class ExerciseFinish
{
    public static async Task<GradingResult> Complete(IZContext context,
        UserScoreSession session, ExerciseResponse response, TuneUser user)
    {
        // A session without a stored preparation cannot be completed, since grading is rebuilt
        // only from the preparation and never from round data in the response.
        var preparation = session.ExercisePreparation
            ?? throw new ArgumentException("Score session has no exercise preparation");
        response.ValidateAgainst(preparation);
        // The digest is computed before the replay lookup so a retried submission can be compared
        // against the body of the attempt that was stored first.
        var digest = ExerciseResponse.NormalizeDigest(response);
        if (!string.IsNullOrWhiteSpace(response.ClientAttemptId)) {
            var replayed = session.Attempts.FirstOrDefault(
                a => a.ClientAttemptId == response.ClientAttemptId);
            // The same id with an identical body returns the earlier attempt without grading it
            // again or adding a second attempt. The same id with a different body throws.
            if (replayed != null) {
                if (!string.Equals(replayed.PayloadDigest, digest,
                        StringComparison.Ordinal))
                    throw new ArgumentException("ClientAttemptId was reused with a different body");
                return new GradingResult { Context = context, Session = session,
                    Attempt = replayed };
            }
        }
        // A session tied to a lesson challenge can only be finished here by a note-reading round,
        // and only when that challenge is a reading challenge.
        if (session.LessonChallenge != null
            && (preparation.Kind != ExerciseKind.NoteReading
                || !LessonSightReading.IsReading(session.LessonChallenge)))
            throw new ArgumentException("An exercise round cannot complete a piano challenge");

        var part = session.ScorePart;
        EnsureScoreKind(part, preparation.Kind);
        var options = part.ToGradingOptions()
            .WithSkillLevel(preparation.Skill);
        // Rhythm speed is a percentage of 120 bpm: 90 bpm gives round(75.0) = 75, and 150 bpm
        // gives 125.
        if (preparation.Kind == ExerciseKind.RhythmTraining)
            options.Speed = (int)Math.Round(100 * preparation.TempoBpm / 120.0);
        options.MeasuredDimensions = preparation.Measured;
        options.BeatStart = preparation.BeatStart;
        options.BeatStop = preparation.BeatStop;
        var attempt = session.CreateAttempt(options);
        // Storing the client id and digest on the attempt is what lets the replay lookup above
        // find this attempt on a retry.
        attempt.ClientAttemptId = response.ClientAttemptId;
        attempt.PayloadDigest = digest;
        attempt.UserScoreSessionId = session.Id;
        // The evaluator fills the attempt before it is added to the session. Its Stamp callback
        // runs only afterwards, and only rhythm rounds supply one.
        var evaluation = ApplyEvaluator(preparation.Kind, part, preparation,
            response, attempt);
        session.AddCompletedAttempt(attempt);
        evaluation.Stamp?.Invoke(attempt);
        if (!attempt.ScoreHistories.Any())
            throw new SystemException("Exercise finish produced no score history");
        // Only rhythm rounds can skip mastery credit, when CreditsRhythmMastery is false. Ear
        // training and note reading always credit it.
        if (evaluation.CreditsMastery)
            await SkillAttribution.Apply(context, part, session, attempt,
                attempt.ScoreHistories.ToArray());
        var result = new GradingResult { Context = context, Session = session,
            Attempt = attempt };
        if (session.LessonChallenge != null)
            await LessonChallengeFinish.Apply(context, user, session,
                preparation.Skill, attempt.IsLevelUp, true);
        // Speed and the skill recorded here come from options, so a rhythm round reports its
        // tempo-derived speed.
        TuneAnalytics.Emit("attempt_complete", new AttemptParams {
            ContentType = nameof(ScorePart),
            ContentId = part.GetScoreUuid(),
            Score = attempt.Points, Accuracy = attempt.Accuracy,
            NotesHit = attempt.NotesHit, NotesCount = attempt.NoteCount,
            Minutes = attempt.Minutes,
            SkillLevel = (int)options.Skill,
            ExerciseKind = StringUtils.ToSnakeCase(preparation.Kind.ToString(), true, '_'),
            PracticeDomain = preparation.Definition == null ? null
                : StringUtils.ToSnakeCase(preparation.Definition.Domain.ToString(), true, '_'),
            Timing = attempt.Timing, TimingQuality = evaluation.TimingQuality,
            CtaOutcome = "server_only"
        });
        return result;
    }

    /// <summary>
    /// The rhythm branch may lower skill to Beginner and splits stageId into a stage and a tempo.
    /// Ear training selects up to 12 targets, note reading up to 20, matching the 20-target cap in
    /// ExercisePreparation.Parse.
    /// </summary>
    public static ExercisePreparation BuildPreparation(ScorePart part,
        ExerciseKind kind, int seed, string stageId, Core.Skills.Levels.SkillLevel skill)
    {
        var definition = ExerciseDefinition.ForKind(kind)
            ?? throw new ArgumentException("Unknown exercise kind");
        EnsureScoreKind(part, kind);
        // Seed 0 is replaced by 1, so a stored preparation never holds seed 0.
        if (seed == 0) seed = 1;
        List<string> targetIds;
        List<long> beats;
        string keyName = null;
        int tempoBpm = 0;
        if (kind == ExerciseKind.RhythmTraining) {
            if (!Core.Skills.Levels.SkillLevels.IsTimingAttackEnabled(skill))
                skill = Core.Skills.Levels.SkillLevel.Beginner;
            (stageId, tempoBpm) = RhythmTrainingRound.ParseStage(stageId);
            var rounded = RhythmTrainingRound.Select(part, seed, tempoBpm);
            targetIds = rounded.Select(t => t.Id).ToList();
            beats = rounded.Select(t => t.Beat).ToList();
        } else if (kind == ExerciseKind.EarTraining) {
            var permanent = EarTrainingRound.Select(EarTrainingRound.Collect(part), seed,
                12);
            targetIds = permanent.Select(t => t.Id).ToList();
            beats = BeatsFor(part, permanent.Select(t => t.MarkId));
            // The key name comes from the first selected ear-training target and stays null when
            // none were selected.
            keyName = permanent.FirstOrDefault()?.Key.GetShortName(" ");
        } else {
            var rounded = NoteReadingRound.Select(NoteReadingRound.Collect(part), seed,
                20);
            targetIds = rounded.Select(t => t.Id).ToList();
            beats = BeatsFor(part, rounded.Select(t => t.MarkId));
        }
        // The beat range spans the chosen targets: beats 8, 4 and 12 give BeatStart 4 and BeatStop
        // 12. With no beats, the range is 0 to long.MaxValue, which is the same as the class
        // default.
        return new ExercisePreparation {
            Kind = kind,
            ScoreId = part.ScoreId,
            ScorePartId = part.Id,
            StageId = stageId ?? "",
            StageVersion = 1,
            Seed = seed,
            TargetIds = targetIds,
            BeatStart = beats.Count == 0 ? 0 : beats.Min(),
            BeatStop = beats.Count == 0 ? long.MaxValue : beats.Max(),
            Skill = skill,
            Measured = definition.Measured,
            WorkedExample = true,
            KeyName = keyName,
            TempoBpm = tempoBpm
        };
    }

    /// <summary>
    /// The check is skipped when the part has no score or song, so only a known song with a
    /// different kind is rejected.
    /// </summary>
    public static void EnsureScoreKind(ScorePart part, ExerciseKind kind)
    {
        var song = part.Score?.Song;
        if (song != null && song.ExerciseKind != kind)
            throw new ArgumentException(kind == ExerciseKind.EarTraining
                ? "Listening cannot clear a piano-only lesson challenge"
                : "Score is not that exercise kind");
    }

    /// <summary>
    /// Mastery is credited only when all three hold: timing was measured, the round was not
    /// interrupted, and the skill level has timing attack enabled.
    /// </summary>
    public static bool CreditsRhythmMastery(Core.Skills.Levels.SkillLevel skill,
        bool timingMeasured, bool interrupted)
        => timingMeasured && !interrupted
            && Core.Skills.Levels.SkillLevels.IsTimingAttackEnabled(skill);

    private static Evaluation ApplyEvaluator(ExerciseKind kind, ScorePart part,
        ExercisePreparation preparation, ExerciseResponse response,
        GradedAttempt attempt)
    {
        // Rhythm onsets are re-selected with the stored seed and tempo and resolved against the
        // stored target ids. The client's taps are then matched against those onset seconds, never
        // against times sent by the client.
        if (kind == ExerciseKind.RhythmTraining) {
            var rounded = RhythmTrainingRound.Resolve(
                RhythmTrainingRound.Select(part, preparation.Seed, preparation.TempoBpm),
                preparation.TargetIds);
            var credits = CreditsRhythmMastery(preparation.Skill,
                response.TimingMeasured, response.Interrupted);
            var match = RhythmMatch.Match(
                rounded.Select(o => o.Seconds).ToList(), response.Taps,
                RhythmTrainingRound.BeatSeconds(preparation.TempoBpm),
                credits, response.Interrupted, preparation.TempoBpm);
            RhythmTrainingEvaluator.ApplyToAttempt(attempt, match, rounded);
            return new Evaluation(credits, match.Quality,
                graded => RhythmTrainingEvaluator.Stamp(graded, match,
                    response.ActiveSeconds));
        }
        if (kind == ExerciseKind.EarTraining) {
            var permanent = EarTrainingRound.ResolvePrepared(
                EarTrainingRound.Collect(part), preparation.TargetIds);
            var feedback = EarTrainingEvaluator.Grade(permanent, response);
            EarTrainingEvaluator.ApplyToAttempt(attempt, permanent, feedback,
                response.ActiveSeconds);
            // Ear training and note reading always credit mastery and carry no timing quality or
            // stamp.
            return new Evaluation(true, null, null);
        }
        var rounded2 = NoteReadingRound.ResolvePrepared(
            NoteReadingRound.Collect(part), preparation.TargetIds);
        var grades = NoteReadingEvaluator.Grade(rounded2, response);
        NoteReadingEvaluator.ApplyToAttempt(attempt, rounded2, grades,
            response.ActiveSeconds);
        return new Evaluation(true, null, null);
    }

    private static List<long> BeatsFor(ScorePart part, IEnumerable<string> markIds)
    {
        // Mark ids are compared as ordinal strings. Marks that are not found are dropped, so the
        // returned list can be shorter than the list of ids.
        var wanted = new HashSet<string>(markIds, StringComparer.Ordinal);
        return part.Staves
            .SelectMany(s => s.Measures)
            .SelectMany(m => m.Marks)
            .Where(m => wanted.Contains(m.Id.ToString()))
            .Select(m => m.BeatNumber)
            .ToList();
    }

    /// <summary>
    /// Carries the evaluator's outcome back to Complete: whether to credit mastery, the timing
    /// quality used in analytics, and an optional callback run after the attempt joins the session.
    /// </summary>
    private readonly struct Evaluation
    {
        public bool CreditsMastery { get; }
        public string TimingQuality { get; }
        public Action<GradedAttempt> Stamp { get; }
        public Evaluation(bool creditsMastery, string timingQuality,
            Action<GradedAttempt> stamp)
        {
            CreditsMastery = creditsMastery;
            TimingQuality = timingQuality;
            Stamp = stamp;
        }
    }
}
