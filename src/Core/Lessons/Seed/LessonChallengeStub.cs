/*
 * Seeds one lesson challenge row from an entry in a step's json. The constructor derives the row
 * id from the step's id and the entry's index. UpdateDataModel copies the entry's settings and
 * splits its playable id into score and part ids. Score and ScorePart look up the matching seeded
 * score and part, and throw when either is missing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;

namespace Veldetro.Core.Lessons.Seed
{
    /// <summary>
    /// A step's challenge from its json; its id is the step's id, "#" and the challenge's index.
    /// </summary>
    public class LessonChallengeStub : DataStubId<LessonChallenge>
    {
        private readonly LessonChallengeMeta _meta;
        private readonly LessonStepStub _step;

        /// <summary>
        /// The id depends only on the step's id and the position, for example "stepId#0",
        /// "stepId#1". Reordering the json's challenges therefore changes which row each entry
        /// updates.
        /// </summary>
        public LessonChallengeStub(LessonStepStub step, LessonChallengeMeta meta, int index) : base($"{step.ItemId}#{index}")
        {
            _step = step;
            _meta = meta;
        }

        /// <summary>
        /// The seeded score the challenge plays, from the sheet music or the exercises.
        /// </summary>
        public Score Score
        {
            get
            {
                var scoreId = new PlayableIdentifier(_meta.PlayableId).ScoreId;
                // The sheet music scores are searched before the exercise scores, and the first
                // score with a matching id wins.
                return TuneLib.SheetMusicSeed.AllScores.Concat(TuneLib.ExercisesSeed.AllScores)
                           .FirstOrDefault(s => s.Id == scoreId)
                       ?? throw new ArgumentException($"Unable to find score {scoreId} for challenge {ItemId}");
            }
        }

        public ScorePart ScorePart
        {
            get
            {
                var partId = new PlayableIdentifier(_meta.PlayableId).ScorePartId;
                return Score.Parts.FirstOrDefault(p => p.Id == partId)
                       ?? throw new ArgumentException($"Unable to find part {partId} for challenge {ItemId}");
            }
        }

        protected override Task UpdateDataModel(IZContext context, LessonChallenge dbData, bool isInsert)
        {
            var id = new PlayableIdentifier(_meta.PlayableId);
            dbData.PlayableId = _meta.PlayableId;
            dbData.ScorePartScoreId = id.ScoreId;
            dbData.ScorePartId = id.ScorePartId;
            dbData.PassingLevel = _meta.PassingLevel;
            dbData.StartingLevel = _meta.StartingLevel;
            dbData.MinRewardCoins = _meta.MinRewardCoins;
            dbData.MaxRewardCoins = _meta.MaxRewardCoins;
            dbData.MaxAttempts = _meta.MaxAttempts;
            dbData.FlagVal = _meta.FlagVal;
            // The row is linked to its step by the step stub's id. GetChallenges on the step finds
            // it through this LessonStepId column.
            dbData.LessonStepId = _step.ItemId;
            return Task.CompletedTask;
        }
    }
}
