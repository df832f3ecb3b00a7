/*
 * Handles the grading side of practice: it opens or resumes a practice session, prepares a graded
 * score attempt, finishes that attempt from played piano notes or from an exercise response, and
 * credits listening time to review sessions. The calls form a chain. PracticeSessionBegin yields
 * the practice session id that GradePrepare reads, and GradePrepare yields the score session id
 * that GradeFinish consumes. GradePrepare, GradeFinish and ReviewFinish each run their work inside
 * ExecuteAtomic, keyed on the current TuneUser. GradeFinish retries under the migrated account
 * when Finish throws VisitorMigrated. A graded piano attempt then runs OnAttemptFinished, which
 * updates onboarding and achievements and swallows its own errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Json;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Engagement;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Instruments;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Auth;
using Veldetro.Core.Lessons;
using Veldetro.Core.Lessons.Seed;

namespace Veldetro.Core.Grading;

/// <summary>
/// Every public mutation here is authorized under ZPolicy.VirtualUser and wraps its work in
/// this.Result with its own name and arguments.
/// </summary>
public class GradeMutations : ZMutationBase
{
    /// <summary>Raised when a finishing visitor has since migrated to an
    /// account; the attempt is then finished under that account.</summary>
    private sealed class VisitorMigrated : Exception
    {
        /// <summary>
        /// Holds the migrated-to user id that GradeFinish's catch block loads as the account for
        /// the retry.
        /// </summary>
        public readonly string AccountId;
        public VisitorMigrated(string accountId) : base($"Visitor migrated to {accountId}")
        {
            AccountId = accountId;
        }
    }

    public GradeMutations(IZContext context) : base(context) { }

    /// <summary>
    /// A challenge from this lesson makes IsBeginnerPath return true, which changes the argument
    /// passed to EnsureUsageCaps in Prepare.
    /// </summary>
    public const string BeginnerLessonId = "adult-beginner-piano";

    /// <summary>
    /// Resolves a plan, then that plan's current practice day, then finds or creates one session
    /// for that day, instrument and kind.
    /// </summary>
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<UserPracticeSession> PracticeSessionBegin(PracticeBeginArgs pb)
        => this.Result(nameof(PracticeSessionBegin), async _ =>
        {
            TuneUser user = TuneEnv.GetTuneUser(Context.CurrentIdentity);
            UserPracticePlan? plan = null;
            // With an explicit plan, an instrument type mismatch is refused before ownership is
            // checked; without one, the user's active plan for the instrument is used or ensured.
            if (pb.PracticePlanId != null) {
                plan = await Context.LoadRequiredModelId<UserPracticePlan>(pb.PracticePlanId);
                if (plan.InstrumentType != pb.InstrumentType) {
                    throw new ArgumentException($"Practice plan was for {plan.InstrumentType}, but {pb.InstrumentType} was requested");
                }
                plan.EnsureOwnership(Context.CurrentIdentity);
            }
            else {
                plan = await user.EnsureActivePracticePlanForInstrument(pb.InstrumentType);
            }
            UserPracticeDay day = await plan.GetPracticeDay();
            UserInstrument? instrument = null;
            // An InstrumentId that matches none of the user's instruments is not an error: the
            // session is then keyed and created with a null instrument id.
            if (pb.InstrumentId != null) {
                instrument = (await user.GetInstruments()).FirstOrDefault(i => i.Id == pb.InstrumentId);
            }
            string? iid = instrument?.Id;
            // Example: at 15:00 the cutoff is 14:00, so a session created at 13:30 but updated at
            // 14:10 still matches and is resumed.
            DateTime timeout = DateTime.UtcNow - TimeSpan.FromHours(1);
            // One live session per day, instrument and kind; a session
            // idle for over an hour is not resumed.
            var query = Context.QueryFor<UserPracticeSession>()
                .Filter(s => s.UserId == user.Id
                    && s.PracticeDayId == day.Id
                    && s.InstrumentType == pb.InstrumentType
                    && s.InstrumentId == iid
                    && s.Flags == (pb.Review ? PracticeSessionFlags.Review : PracticeSessionFlags.None)
                    && (s.CreatedAt > timeout || s.UpdatedAt > timeout));

            // Fields are filled only when no session matched; a matched session is returned as
            // found, so a resume never changes its day, instrument or flags.
            return await Context.UpsertModel(query, (s, state) =>
            {
                if (state == DataState.Created) {
                    s.Id = ModelId.GenerateId();
                    s.User = user;
                    s.UserId = user.Id;
                    s.PracticeDay = day;
                    s.PracticeDayId = day.Id;
                    s.InstrumentType = pb.InstrumentType;
                    s.Instrument = instrument;
                    s.InstrumentId = instrument?.Id;
                    s.Flags = pb.Review ? PracticeSessionFlags.Review : PracticeSessionFlags.None;
                    // The create metric is counted once per new session, never on a resume.
                    ZMetrics.IncrementMetric(s,
                        $"{ZMetrics.PlaySessionGroup}.{ZMetrics.VerbCreate}",
                        1,
                        AuthMutation.TrafficTags(Context, user, null));
                }
                return Task.CompletedTask;
            });
        }, pb);

    // Prepares a graded attempt: an open score or a graded exercise round.
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<UserScoreSession> GradePrepare(GradePrepareArgs gs)
        => this.Result(nameof(GradePrepare), set =>
        {
            // Score state, practice day and the lesson unlock predicate are
            // computed by multiple calls. A device double-start must not
            // resolve two different day/skill snapshots.
            return Context.Data.ExecuteAtomic<TuneUser, UserScoreSession>(TuneEnv.GetTuneUser(Context.CurrentIdentity), user => Prepare(gs, user));
        }, gs);

    /// <summary>
    /// Validates the challenge, score part, usage caps, unlock gate and practice session in that
    /// order, attaches a new score session, builds exercise data when an exercise kind is given,
    /// and updates the day's open count.
    /// </summary>
    private async Task<UserScoreSession> Prepare(GradePrepareArgs gs, TuneUser user)
    {
        Log.Information("[SESSION] begin {ps} {sid} {spid} {lcid}",
            gs.PracticeSessionId, gs.ScoreId, gs.ScorePartId, gs.ChallengeId);

        // A null, empty or whitespace ChallengeId means the attempt serves no challenge.
        LessonChallenge? challenge = string.IsNullOrWhiteSpace(gs.ChallengeId)
            ? null
            : await Context.LoadRequiredModelId<LessonChallenge>(gs.ChallengeId);
        // A retired lesson is refused before any score data is loaded.
        if (challenge != null) PracticeLessons.RefuseRetired(Context, challenge.LessonId);
        IZQueryable<ScorePart> scorePartQuery = Context.QueryFor<ScorePart>().Filter(p =>
            p.Id == gs.ScorePartId &&
            p.ScoreId == gs.ScoreId);

        // The filter needs both ids, so a part id paired with a different score id finds no part;
        // exercise kinds fetch the part together with its song.
        ScorePart scorePart = await (gs.ExerciseKind != ExerciseKind.None
            ? ScoreFetcher.FetchScorePartWithSong(scorePartQuery)
            : ScoreFetcher.FetchScorePartDefault(scorePartQuery)).LoadDataModelAsync(
            "Missing ScorePart");

        // Beginner-path status is worked out before the caps check because EnsureUsageCaps takes
        // it as an argument.
        bool isBeginnerPath = await IsBeginnerPath(user, scorePart, challenge);
        await user.EnsureUsageCaps(isBeginnerPath);

        // Before the score session exists, so a rejected challenge leaves
        // nothing behind.
        if (challenge != null) await EnsureChallengeUnlocked(user, challenge);

        // WarmUpKeySig is set to 0 for every session prepared here.
        ushort warmUp = 0;
        // The session id is a child id of the user id.
        UserScoreSession scoreSession = new()
        {
            Id = ModelId.CreateChildId(user.Id, ModelId.GenerateId()),
            Context = Context,
            ScorePartScoreId = gs.ScoreId,
            ScorePartId = gs.ScorePartId,
            ScorePart = scorePart,
            User = user,
            UserId = user.Id,
            WarmUpKeySig = warmUp
        };

        UserPracticeSession? practiceSession;
        // Plain score attempts load the whole day's sessions and their score sessions, which the
        // opens count below needs; exercise attempts skip that because their count is fixed at 0.
        if (gs.ExerciseKind == ExerciseKind.None)
        {
            practiceSession = await Context.QueryFor<UserPracticeSession>()
                .Fetch(s => s.PracticeDay)
                .ThenFetch(d => d.Sessions)
                .ThenFetch(s => s.ScoreSessions)
                .Filter(s => s.Id.Equals(gs.PracticeSessionId))
                .LoadDataModelAsync("Missing practice session");
        }
        else
        {
            practiceSession = await Context.QueryFor<UserPracticeSession>()
                .Fetch(s => s.PracticeDay)
                .Filter(s => s.Id.Equals(gs.PracticeSessionId))
                .LoadDataModelAsync("Missing practice session");
        }

        // Honour ownership cascading
        practiceSession.EnsureOwnership(Context.CurrentIdentity);
        // Review sessions only take listening time through ReviewFinish and are refused here after
        // the ownership check.
        if (practiceSession.IsReview)
        {
            throw new ArgumentException("Review sessions cannot prepare graded attempts");
        }

        // The new session is added to the loaded collection, so the opens count below includes it.
        practiceSession.ScoreSessions.Add(scoreSession);
        scoreSession.PracticeSessionId = practiceSession.Id;
        scoreSession.PracticeSession = practiceSession;

        // A graded attempt must serve the challenge it declares: same
        // music, same declared part, and the client's exercise kind is a
        // second, independent assertion of it.
        if (challenge != null)
        {
            // Score id, part id and, for reading scores, the NoteReading kind must all agree with
            // the challenge.
            if (challenge.ScorePartScoreId != gs.ScoreId)
                throw new ArgumentException("Challenge/score score ID mismatch");
            if (challenge.ScorePartId != gs.ScorePartId)
                throw new ArgumentException("Challenge/score part ID mismatch");
            if (LessonSightReading.IsReadingScore(gs.ScoreId) && gs.ExerciseKind != ExerciseKind.NoteReading)
                throw new ArgumentException("A reading challenge is finished by its exercise, not the piano");
        }

        if (gs.ExerciseKind != ExerciseKind.None)
        {
            // The kind must have a definition and must suit the score part before any preparation
            // is built.
            if (ExerciseDefinition.ForKind(gs.ExerciseKind) == null)
                throw new ArgumentException("Unknown exercise kind");
            ExerciseFinish.EnsureScoreKind(scorePart, gs.ExerciseKind);

            // The prior skill row is looked up for this user, score and part through
            // FilterScorePart, with the -1L argument as given.
            UserSkillSong? priorSkill = await UserScoreHistories.FilterScorePart(
                    Context.QueryFor<UserSkillSong>(), user.Id, gs.ScoreId, gs.ScorePartId, -1L)
                .LoadDataModelAsync();
            // Without a prior skill row, the exercise is built for TotalBeginner.
            var assessedSkill = priorSkill?.Skill ?? SkillLevel.TotalBeginner;
            // A reading challenge is assessed from the prior skill and the challenge's passing
            // level instead of the plain prior skill.
            if (challenge != null && gs.ExerciseKind == ExerciseKind.NoteReading && LessonSightReading.IsReadingScore(gs.ScoreId))
            {
                assessedSkill = LessonSightReading.AssessmentSkill(priorSkill?.Skill, challenge.PassingLevel);
            }

            scoreSession.ExercisePreparation = ExerciseFinish.BuildPreparation(
                scorePart, gs.ExerciseKind, gs.ExerciseSeed, gs.StageId, assessedSkill);
        }

        // A challenge-served session carries its challenge so
        // finishing it binds this attempt to the passing record.
        if (challenge != null) scoreSession.LessonChallenge = challenge;

        // Opens counts distinct graded scores of the day, not sessions.
        uint openedNow = gs.ExerciseKind != ExerciseKind.None ? 0 : (uint)practiceSession.PracticeDay.Sessions
            .SelectMany(s => s.ScoreSessions)
            .Select(s => s.ScorePartScoreId + s.ScorePartId)
            .Distinct().Count();
        // Example: if the day's score sessions cover (S1,P1), (S1,P1) and (S2,P1), openedNow is 2;
        // with ScoresOpened at 1, the metric rises by 1 and ScoresOpened becomes 2. The key joins
        // the score id and part id strings.
        if (openedNow > practiceSession.PracticeDay.ScoresOpened)
        {
            ZMetrics.IncrementMetric(scoreSession, ZMetrics.PlaySessionGroup + "." + ZMetrics.VerbOpen,
                (int)(openedNow - practiceSession.PracticeDay.ScoresOpened),
                AuthMutation.TrafficTags(Context, user, null));
            practiceSession.PracticeDay.ScoresOpened = openedNow;
        }

        // The session is stored only after every check above has passed.
        await Context.Data.AddAsync(scoreSession);
        return scoreSession;
    }

    /// <summary>
    /// Finishes under the current user first, and retries once under the migrated account if Finish
    /// throws VisitorMigrated, reporting reading-grade phases along the way.
    /// </summary>
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<GradingResult> GradeFinish(GradeFinishArgs gf)
        => this.Result(nameof(GradeFinish), async _ =>
        {
            // Reading rounds with a well-formed attempt id report their
            // grading phases to the diagnostics service.
            ExerciseResponse? response = gf.ExerciseResponse;
            // The response's own attempt id wins, and the envelope's id is used only when that one
            // is blank.
            string? clientAttemptId = string.IsNullOrWhiteSpace(response?.ClientAttemptId)
                ? gf.ClientAttemptId
                : response.ClientAttemptId;
            // Phases are observed only for NoteReading responses whose attempt id parses in the
            // 32-digit "N" Guid format; otherwise, or when no diagnostics service is registered,
            // observe stays null and every report below does nothing.
            Action<ReadingGradePhase>? observe =
                response?.Kind == ExerciseKind.NoteReading && Guid.TryParseExact(clientAttemptId, "N", out Guid attemptGuid)
                    ? Context.GetService<IReadingGradeDiagnostics>()?.Begin(Context, attemptGuid)
                    : null;

            // Reports Locked on entering the atomic block and Graded once Finish returns.
            async Task<GradingResult> Run(TuneUser user, bool movedFromVisitor)
            {
                observe?.Invoke(ReadingGradePhase.Locked);
                GradingResult graded = await Finish(gf, user, movedFromVisitor);
                observe?.Invoke(ReadingGradePhase.Graded);
                return graded;
            }

            try
            {
                GradingResult result;
                try
                {
                    // The first try runs under the caller's own identity with movedFromVisitor
                    // false.
                    result = await Context.Data.ExecuteAtomic<TuneUser, GradingResult>(TuneEnv.GetTuneUser(Context.CurrentIdentity), user => Run(user, false));
                }
                catch (VisitorMigrated x)
                {
                    // Don't apply it under the old visitor id; finish it
                    // under the account the visitor migrated to.
                    var account = await Context.QueryForModelId<TuneUser, string>(x.AccountId).LoadDataModelAsync("Missing account");
                    // The retry passes movedFromVisitor true, so Finish skips the migration check
                    // and checks ownership against the loaded account.
                    result = await Context.Data.ExecuteAtomic<TuneUser, GradingResult>(account, user => Run(user, true));
                }
                // Committed is reported only after the atomic block has returned.
                observe?.Invoke(ReadingGradePhase.Committed);
                return result;
            }
            catch
            {
                // Any failure, including one from the retry, is reported as Unconfirmed and then
                // rethrown unchanged.
                observe?.Invoke(ReadingGradePhase.Unconfirmed);
                throw;
            }
        }, gf);

    /// <summary>
    /// Applies size and shape checks, resolves migration and ownership, then sends the attempt
    /// either to the exercise path or to piano grading.
    /// </summary>
    private async Task<GradingResult> Finish(GradeFinishArgs gf, TuneUser user, bool movedFromVisitor)
    {
        // A response whose serialized JSON is longer than 65536 is refused before any session is
        // loaded.
        if (gf.ExerciseResponse != null &&
            ZJson.SerializeObject(gf.ExerciseResponse).Length > 65536)
        {
            throw new ArgumentException($"Exercise finish exceeds {65536} bytes");
        }

        // This is measured before PackedNotes is defaulted, so an empty list counts as no notes;
        // with no response either, the piano path grades zero notes.
        bool hasPianoNotes = gf.PackedNotes is { Count: > 0 };
        gf.PackedNotes ??= new();
        bool hasExercise = gf.ExerciseResponse != null;
        if (hasPianoNotes && hasExercise)
            throw new ArgumentException("Finish accepts PackedNotes or an exercise response, never both");

        UserScoreSession session = await ScoreFetcher.FetchScoreSessionDefault(
                Context.QueryForModelId<UserScoreSession, string>(gf.ScoreSessionId))
            .LoadDataModelAsync("Missing session");

        // A session begun by a visitor that has since migrated is finished
        // under the account, with ownership checked against that account.
        if (!movedFromVisitor && user.MigratedToUserId != null && session.UserId != user.Id)
            throw new VisitorMigrated(user.MigratedToUserId);

        // On the retry, ownership is checked against the migrated account's user rather than the
        // request identity. The migration throw above fires only when the session is not owned by
        // the visitor.
        if (movedFromVisitor) session.EnsureOwnership(user);
        else session.EnsureOwnership(Context.CurrentIdentity);
        // This check holds for both the exercise path and the piano path.
        if (session.PracticeSession.IsReview)
        {
            throw new ArgumentException("Review sessions cannot finish graded attempts");
        }

        // The exercise is a second grading door; both must preserve the
        // one rule that a graded session is created by GradeMutations.
        if (hasExercise)
        {
            // Only sessions prepared with an exercise kind carry ExercisePreparation, so a plain
            // score session cannot be finished with an exercise.
            if (session.ExercisePreparation == null)
                throw new ArgumentException("Score session was not prepared as an exercise");
            // Fall back to the envelope's attempt id when the response
            // carries none.
            ExerciseResponse gradeResponse = gf.ExerciseResponse!;
            // If both ids are blank, the empty string is used.
            if (string.IsNullOrWhiteSpace(gradeResponse.ClientAttemptId))
                gradeResponse.ClientAttemptId = gf.ClientAttemptId ?? "";

            // The exercise path returns here, so it skips the PlayedSong flag, the instrument
            // counters, OnAttemptFinished and rhythm attribution.
            return await ExerciseFinish.Complete(Context, session, gradeResponse, user);
        }

        // Piano grading needs options; RequirePianoOptions supplies them from the finish
        // arguments.
        GradingOptions opts = gf.RequirePianoOptions();

        user.Flags = user.Flags | TuneUserFlag.PlayedSong;

        // The play count and used flag change only when the practice session has an instrument.
        if (session.PracticeSession.Instrument != null) {
            session.PracticeSession.Instrument.NumPlaySessions++;
            session.PracticeSession.Instrument.Flags |= UserInstrumentFlags.HasBeenUsed;
        }

        // Example: with AttemptCount 2, the attempt id is the child id of the score session id and
        // "2", and every note below is tagged with it.
        string attemptId = ModelId.CreateChildId(gf.ScoreSessionId, session.AttemptCount.ToString());

        List<PlayedNote> notes = (gf.PackedNotes ?? new()).Select(n => new PlayedNote(Context, n, attemptId))
            .ToList();

        // Grading happens before the challenge check, and a reading challenge is refused
        // afterwards.
        GradingResult res = await GradingResult.ForSession(Context, session, notes, opts);
        if (session.LessonChallenge != null) {
            if (LessonSightReading.IsReading(session.LessonChallenge)) {
                throw new ArgumentException("A reading challenge is completed by its exercise round");
            }
            // The challenge result is applied from the options' skill and the attempt's level-up
            // result, with false as the last argument.
            await LessonChallengeFinish.Apply(Context, user, session, opts.Skill, res.Attempt.IsLevelUp, false);
        }
        // Bookkeeping runs only after grading and challenge handling have succeeded.
        await OnAttemptFinished(user, session, res);
        // Rhythm attribution runs only when the client reports calibrated timing.
        if (gf.TimingCalibrated)
            await RhythmAttribution.ApplyMatched(Context, user, session.ScorePart, res.Attempt, true);
        return res;
    }

    /// <summary>Engagement bookkeeping for a graded piano attempt.
    /// Runs after the grading, inside the same request as the attempt
    /// itself, and bounds its own failures: the caller must not be told
    /// the attempt failed because the bookkeeping did.</summary>
    private async Task OnAttemptFinished(TuneUser user, UserScoreSession session, GradingResult res)
    {
        // Everything in this block is caught and logged, so bookkeeping failures never change the
        // returned result.
        try
        {
            // Counted here, after the attempt was graded, so the completing
            // attempt counts whatever its grade was.
            UserOnboarding? onboarding = await Context.QueryFor<UserOnboarding>()
                .Filter(o => o.Id == user.Id)
                .LoadDataModelAsync();
            // Only onboarding not yet completed is counted. Example: AttemptsMade going from 2 to
            // 3 reaches the threshold and completes it.
            if (onboarding is { CompletedAt: null })
            {
                onboarding.AttemptsMade++;
                onboarding.UpdatedAt = ZEnv.Now;
                if (onboarding.AttemptsMade >= 3)
                    res.OnboardingCompleted = await EngagementMutation.Complete(Context, user, onboarding);
            }

            // The kinds already held decide what can still unlock and whether key skills are
            // loaded.
            var have = (await Context.QueryFor<UserAchievement>().Filter(a => a.UserId == user.Id)
                    .LoadDataModelsAsync())
                .Select(a => a.Kind)
                .ToList();
            // Facts describe this one attempt; PiecesPassed is 1 unless IsLevelUp is false.
            var facts = new AchievementFacts
            {
                Attempts = 1,
                StreakDay = session.PracticeSession?.PracticeDay?.StreakDay ?? 0,
                PiecesPassed = res.Attempt.IsLevelUp != false ? 1 : 0,
            };

            // Key skills are only loaded while the all-major-scales
            // achievement is still missing.
            if (!have.Contains(AchievementKind.AllMajorScales))
            {
                // Key skill rows with a nonzero KeySig and at least Beginner skill are read, at
                // most 200 of them.
                List<UserSkillKey> keys = await Context.QueryFor<UserSkillKey>()
                    .Filter(k => k.UserId == user.Id && k.KeySig != 0 &&
                                 k.Skill >= SkillLevel.Beginner)
                    .Limit(200)
                    .LoadDataModelsAsync();
                // Only major keys count, and keys that share a note name count once.
                facts.MajorKeysAtBeginner = keys.Select(k => new KeySignature(k.KeySig))
                    .Where(k => k.Mode == Songs.Scores.Signatures.SongKeyMode.Major)
                    .Select(k => k.NoteName).Distinct().Count();
            }

            var unlocked = AchievementRules.Unlocked(facts, have);
            if (unlocked.Count > 0)
            {
                // The granted kinds are returned on the result, not the unlocked list itself.
                var granted = await UserAchievement.AwardAllAsync(Context, user, unlocked);
                res.UnlockedAchievements = granted.Select(r => r.Kind).ToList();
            }
        }
        catch (Exception x)
        {
            // The failure is logged with the user id and the attempt result stays as graded.
            Log.Warning(x, "[ATTEMPT] post-attempt bookkeeping failed for {user}", user.Id);
        }
    }

    /// <summary>Stamps practiced time for a passive review session.
    /// Clients send cumulative seconds for the whole session. Credit is
    /// capped by the session's age and by one hour, and a session not
    /// updated for over an hour is left unchanged.</summary>
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<UserPracticeSession> ReviewFinish(string practiceSessionId, double elapsedSeconds)
        => this.Result(nameof(ReviewFinish), set =>
        {
            // Input is validated inside the atomic block, before the session is loaded.
            return Context.Data.ExecuteAtomic<TuneUser, UserPracticeSession>(TuneEnv.GetTuneUser(Context.CurrentIdentity), async user =>
            {
                // NaN, infinite or negative seconds are refused.
                if (double.IsNaN(elapsedSeconds) || double.IsInfinity(elapsedSeconds) || elapsedSeconds < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(elapsedSeconds));
                }
                UserPracticeSession practiceSession = await Context.QueryForModelId<UserPracticeSession, string>(practiceSessionId)
                    .Fetch(s => s.PracticeDay)
                    .LoadDataModelAsync("Missing practice session");
                practiceSession.EnsureOwnership(Context.CurrentIdentity);
                // Only review sessions take listening credit here, the reverse of the graded
                // paths.
                if (!practiceSession.IsReview)
                {
                    throw new ArgumentException("Only a review session can finish listening");
                }
                var now = DateTime.UtcNow;
                // A session never updated is measured from its creation time.
                var observedAt = practiceSession.UpdatedAt ?? practiceSession.CreatedAt;
                // A session with no update for over an hour is returned unchanged.
                if (now - observedAt > TimeSpan.FromHours(1))
                {
                    return practiceSession;
                }
                // Example: created 600 s ago with 300 credited, a report of 900 gives reported =
                // min(900, 600, 3600) = 600 and delta = 300, which adds 5 minutes to the session
                // and to the day.
                var credibleElapsed = Math.Max(0, (now - practiceSession.CreatedAt).TotalSeconds);
                var reported = Math.Min(elapsedSeconds, Math.Min(credibleElapsed, TimeSpan.FromHours(1).TotalSeconds));
                // The clients' seconds are cumulative, so a report at or below what is already
                // credited adds nothing.
                var delta = Math.Max(0, reported - practiceSession.ReviewSecondsCredited);
                if (delta == 0)
                {
                    return practiceSession;
                }
                practiceSession.ReviewSecondsCredited += delta;
                practiceSession.MinutesPlayed += delta / 60.0;
                practiceSession.PracticeDay.MinutesPlayed += delta / 60.0;
                // UpdatedAt moves only when credit was added, so a stream of zero-delta reports
                // can still let the session go stale.
                practiceSession.UpdatedAt = now;
                return practiceSession;
            });
        }, practiceSessionId, elapsedSeconds);

    /// <summary>Whether this session is being taken from the beginner
    /// path itself (an onboarding path score or the beginner lesson)
    /// rather than an ordinary score opened from the app.</summary>
    private async Task<bool> IsBeginnerPath(TuneUser user, ScorePart scorePart, LessonChallenge? challenge)
    {
        // Only users with an onboarding row have a path score.
        UserOnboarding? onboarding = await Context.QueryFor<UserOnboarding>()
            .Filter(o => o.Id == user.Id)
            .LoadDataModelAsync();
        // A score on the user's onboarding path counts as the beginner path; without an onboarding
        // row, only the beginner lesson does.
        if (onboarding != null && onboarding.IsOnPath(scorePart.GetScoreUuid())) return true;
        return challenge != null && challenge.LessonId == BeginnerLessonId;
    }

    /// <summary>
    /// Throws through LessonPathGate when the challenge's step is on its lesson path and not yet
    /// unlocked for this user.
    /// </summary>
    internal async Task EnsureChallengeUnlocked(TuneUser user, LessonChallenge challenge)
    {
        var (lesson, path) = await LessonPathGate.LoadPath(Context, challenge.LessonId);
        // Only challenges whose step is on the path are gated.
        var step = path.Steps.FirstOrDefault(s => s.Id == challenge.LessonStepId);
        // A challenge whose step is not on the path is not gated at all.
        if (step is null) return;
        // Progress is loaded for the lesson returned by LoadPath, not for challenge.LessonId
        // directly.
        var progress = await LessonPathGate.LoadProgress(Context, user.Id, lesson.Id);
        LessonPathGate.EnsureStepUnlocked(Context, path, progress, step);
    }
}
