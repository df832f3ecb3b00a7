using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils;
using Veldetro.Core.Lessons;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// Lesson challenges on a note-reading stage score: they are played on the sight-reading page,
    /// opened with the score, part, challenge and passing level in its query.
    /// </summary>
    public static class LessonSightReading
    {
        /// <summary>
        /// What a sight-reading page was opened with.
        /// </summary>
        public sealed class Launch
        {
            public string ScoreId { get; set; }
            public string PartId { get; set; }
            public string StageId { get; set; }
            public string ChallengeId { get; set; }
            public SkillLevel? Passing { get; set; }
        }

        public static bool IsReadingScore(string scoreId) =>
            !string.IsNullOrEmpty(scoreId) && NoteReadingSeed.IsStageScore(scoreId);

        /// <summary>
        /// The note-reading stage whose score has this id, or null for any other score.
        /// </summary>
        public static string StageForScore(string scoreId) =>
            NoteReadingSeed.StageIds.FirstOrDefault(stage =>
                NoteReadingSeed.SongId + "-" + $"{NoteReadingSeed.TitleFor(stage)} v{NoteReadingSeed.StageVersion}".ToKebabCase(true) == scoreId);

        /// <summary>
        /// A malformed playable id is no reading score.
        /// </summary>
        public static bool IsReadingPlayable(string playableId)
        {
            if (string.IsNullOrWhiteSpace(playableId)) return false;
            try { return IsReadingScore(new PlayableIdentifier(playableId).ScoreId); }
            catch (Exception) { return false; }
        }

        public static bool IsReading(LessonChallenge challenge) =>
            challenge != null && (IsReadingScore(challenge.ScorePartScoreId) || IsReadingPlayable(challenge.PlayableId));

        /// <summary>
        /// The portable exercise a score belongs to, or null for a score played on the piano.
        /// </summary>
        public static ExerciseDefinition DefinitionForScore(string scoreId) =>
            IsReadingScore(scoreId) ? ExerciseDefinition.NoteReading
            : RhythmTrainingSeed.IsStageScore(scoreId) ? ExerciseDefinition.RhythmTraining
            : null;

        /// <summary>
        /// A reading round is assessed at the challenge's passing level, or at the learner's own level
        /// when that is higher, so that reading never lowers a level.
        /// </summary>
        public static SkillLevel AssessmentSkill(SkillLevel? prior, SkillLevel passing) =>
            prior.HasValue && prior.Value > passing ? prior.Value : passing;

        public static string Path(LessonChallenge challenge) =>
            Link(challenge.ScorePartScoreId ?? challenge.PlayId.ScoreId, challenge.ScorePartId ?? challenge.PlayId.ScorePartId,
                challenge.Id, challenge.PassingLevel);

        /// <summary>
        /// The page a step's reading challenge opens on, for authors checking a lesson.
        /// </summary>
        public static string AuthorLink(string lessonId, string stepId, int index, LessonChallengeMeta challenge)
        {
            var id = new PlayableIdentifier(challenge.PlayableId);
            return Link(id.ScoreId, id.ScorePartId, LessonStub.StepItemId(lessonId, stepId) + "#" + index, challenge.PassingLevel);
        }

        private static string Link(string scoreId, string partId, string challengeId, SkillLevel passing)
        {
            var query = new List<string> { "score=" + Uri.EscapeDataString(scoreId ?? "") };
            if (!string.IsNullOrEmpty(partId)) query.Add("part=" + Uri.EscapeDataString(partId));
            if (!string.IsNullOrEmpty(challengeId)) query.Add("challenge=" + Uri.EscapeDataString(challengeId));
            query.Add("passing=" + (int)passing);
            return SightReadingArticle.PageId + "?" + string.Join("&", query);
        }

        /// <summary>
        /// Reads a page query ("?score=…&amp;part=…"); unknown keys and a passing level that is no
        /// number are ignored.
        /// </summary>
        public static Launch Parse(string query)
        {
            var launch = new Launch();
            var text = query ?? "";
            var start = text.IndexOf('?');
            if (start >= 0) text = text.Substring(start + 1);
            foreach (var pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var eq = pair.IndexOf('=');
                var key = eq < 0 ? pair : pair.Substring(0, eq);
                var value = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
                switch (key)
                {
                    case "score": launch.ScoreId = value; break;
                    case "part": launch.PartId = value; break;
                    case "stage": launch.StageId = value; break;
                    case "challenge": launch.ChallengeId = value; break;
                    case "passing":
                        if (int.TryParse(value, out var level)) launch.Passing = (SkillLevel)level;
                        break;
                }
            }
            return launch;
        }

        /// <summary>
        /// The first part of the note-reading catalogue's score with this id.
        /// </summary>
        public static ScorePart Part(string scoreId) =>
            TuneLib.ExercisesSeed.NoteReading.Songs
                   .SelectMany(s => s.Scores)
                   .Select(s => s.Data)
                   .FirstOrDefault(s => s?.Id == scoreId)?
                   .Parts.FirstOrDefault();

        /// <summary>
        /// The stars the learner holds on a reading challenge, from their lesson progress.
        /// </summary>
        public static int Stars(TuneUser user, string challengeId, SkillLevel passing)
        {
            var progress = user?.Lessons.SelectMany(l => l.Challenges).FirstOrDefault(c => c.ChallengeId == challengeId);
            return StarRating.Stars(passing, progress?.BestClearedLevel());
        }

        public static string StarText(int stars) =>
            stars <= 0 ? "no star yet" : stars == 1 ? "1 star" : stars + " stars";
    }
}
