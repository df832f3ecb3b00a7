using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Coins;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Users;

namespace Veldetro.Core.Lessons;

/// <summary>
///     One checkpoint within a <see cref="LessonStep" />, authored for a
///     <see cref="PassingLevel" />.
/// </summary>
[Table("LessonChallenges")]
public class LessonChallenge : ModelId, IScoreTrainingStep
{
    [MaxLength(255)]
    public string PlayableId { get; set; }

    private PlayableIdentifier _playId;

    /// <summary>
    /// Parsed once and cached; changing PlayableId afterwards leaves PlayId as it was.
    /// </summary>
    public PlayableIdentifier PlayId => _playId ??= new PlayableIdentifier(PlayableId);

    /// <summary>
    ///     The score of the <see cref="ScorePart" />.
    /// </summary>
    [MaxLength(128)]
    public string ScorePartScoreId { get; set; }

    public Score ScorePartScore { get; set; }

    [JsonIgnore]
    public ScorePart ScorePart { get; set; }

    /// <summary>
    ///     The part this challenge checks.
    /// </summary>
    [MaxLength(16)]
    public string ScorePartId { get; set; }

    /// <summary>
    ///     Bounds of the coin reward for this challenge.
    /// </summary>
    public uint MinRewardCoins { get; set; }
    public uint MaxRewardCoins { get; set; }

    public uint? MaxAttempts { get; set; }

    /// <summary>
    ///     The skill level this challenge is authored for.
    /// </summary>
    public SkillLevel PassingLevel { get; set; }

    public SkillLevel? StartingLevel { get; set; }

    [OutputIgnore]
    public TrainingStepFlags Flags { get; set; }

    /// <summary>
    ///     <see cref="Flags" /> as one number.
    /// </summary>
    [NotMapped]
    public uint FlagVal
    {
        // A plain cast both ways, so bits with no named flag are kept as they are.
        get => (uint)Flags;
        set => Flags = (TrainingStepFlags)value;
    }

    [MaxLength(128)]
    [ForeignKey(nameof(LessonStep))]
    public string LessonStepId { get; set; }

    public LessonStep LessonStep { get; set; }

    /// <summary>
    ///     The lesson this challenge belongs to (the leading path segment of
    ///     <see cref="LessonStepId" />).
    /// </summary>
    public string LessonId => LessonStepId.Split('/').First();

    public InstrumentType InstrumentType { get; set; } = InstrumentType.Piano;
}

/// <summary>
///     Records a played lesson challenge on the learner's
///     <see cref="LessonProgress" />: the attempt on the matching
///     <see cref="LessonProgressChallenge" />, any coin reward, and, with
///     <paramref name="moveResume" />, the resume point after the played step.
/// </summary>
public static class LessonChallengeFinish
{
    public static async Task Apply(IZContext context, TuneUser user, UserScoreSession session,
        SkillLevel skill, bool cleared, bool moveResume)
    {
        var challenge = session.LessonChallenge;
        // A session not tied to a lesson challenge records nothing.
        if (challenge == null) return;
        // Runs before anything is loaded or added.
        PracticeLessons.RefuseRetired(context, challenge.LessonId);

        // Full tracking so that changes to the loaded progress and its challenges are saved with
        // the context.
        var lesson = await context.QueryFor<LessonProgress>(null, DataModelTracking.Full)
                                  .Filter(c => c.UserId == session.UserId && c.LessonId == challenge.LessonId)
                                  .Fetch(s => s.Challenges)
                                  .LoadDataModelAsync();
        // The first attempt on a lesson creates its progress row for this user.
        if (lesson == null)
        {
            await context.Data.AddAsync(
                lesson = new LessonProgress
                         {
                             Context = context, User = user, LessonId = challenge.LessonId
                         });
        }

        // At most one progress entry per challenge; repeat attempts update the same entry.
        var progress = lesson.Challenges.FirstOrDefault(c => c.ChallengeId == challenge.Id);
        if (progress == null)
            lesson.Challenges.Add(
                progress = new LessonProgressChallenge
                           {
                               Context = context,
                               LessonProgressUserId = session.UserId,
                               LessonProgressLessonId = challenge.LessonId,
                               ChallengeId = challenge.Id
                           });

        // RecordAttempt decides the coins for this attempt; zero means nothing to pay.
        var coins = progress.RecordAttempt(challenge, skill, cleared);
        // The payout is capped at ushort.MaxValue, yet CoinReward adds the uncapped amount, and
        // only when the transaction returns non-null.
        if (coins > 0
         && await CoinTransaction.Reward(user, CoinTransactionType.Lesson,
                (ushort) Math.Min(coins, ushort.MaxValue), progress.ChallengeId, 3) != null)
            progress.CoinReward += coins;

        // The resume point moves only when the caller asks for it; the attempt and reward above
        // are recorded either way.
        if (!moveResume) return;
        var (_, lessonDef) = await LessonPathGate.LoadPath(context, challenge.LessonId);
        // If the played step is not found in the loaded path, the resume point is left unchanged.
        var step = lessonDef.Steps.FirstOrDefault(s => s.Id == challenge.LessonStepId);
        if (step != null) LessonResume.Apply(lesson, LessonResume.After(lessonDef, lesson, step));
    }
}
