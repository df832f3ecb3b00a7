using System.Collections.Generic;
using Veldetro.Core.Skills.Levels;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One challenge within a learning-path lesson step. Ordered by
    /// <see cref="Order"/> within its step.
    /// </summary>
    public class WebPageDocumentChallenge : TransientObject
    {
        /// <summary>
        /// Stable challenge id.
        /// </summary>
        public string ChallengeId { get; set; }

        /// <summary>
        /// Authored display order within the step.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Id of the playable the challenge is played on.
        /// </summary>
        public string PlayableId { get; set; }

        /// <summary>
        /// Minimum rated level that passes this challenge.
        /// </summary>
        public SkillLevel PassingLevel { get; set; }

        /// <summary>
        /// Player's rated level at the start of the challenge.
        /// </summary>
        public SkillLevel? StartingLevel { get; set; }

        /// <summary>
        /// Minimum coins awarded when the challenge is passed.
        /// </summary>
        public uint MinRewardCoins { get; set; }

        /// <summary>
        /// Maximum coins for a perfect result.
        /// </summary>
        public uint MaxRewardCoins { get; set; }

        /// <summary>
        /// Failed attempts allowed before progression is blocked. Unset means
        /// unlimited retries.
        /// </summary>
        public uint? MaxAttempts { get; set; }

        /// <summary>
        /// Stored as a raw uint with no mapping shown here; kept verbatim through serialization.
        /// </summary>
        public uint FlagVal { get; set; }
    }

    /// <summary>
    /// One ordered action within a learning-path lesson: a quiz, challenges,
    /// or both.
    /// </summary>
    public class WebPageDocumentLessonStep : TransientObject
    {
        /// <summary>
        /// Stable step id, referenced by the containing lesson's
        /// <see cref="WebPageDocumentLesson.StepIds"/>.
        /// </summary>
        public string StepId { get; set; }

        /// <summary>
        /// Optional authored HTML page id for a plain-text reading step.
        /// </summary>
        public string PageId { get; set; }

        /// <summary>
        /// Authored display order within the lesson.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Stored as authored; nothing in this file checks it against the number of challenges.
        /// </summary>
        public int ChallengeRequirement { get; set; }

        /// <summary>
        /// The step's quiz, present for quiz steps.
        /// </summary>
        [ApiFormat()]
        public WebPageDocumentQuiz Quiz { get; set; }

        /// <summary>
        /// The step's challenges in authored order, present for challenge and
        /// combined quiz-plus-challenge steps.
        /// </summary>
        [ApiFormat()]
        public List<WebPageDocumentChallenge> Challenges { get; set; } = new List<WebPageDocumentChallenge>();
    }

    /// <summary>
    /// Authored learning-path lesson.
    /// </summary>
    public class WebPageDocumentLesson : TransientObject
    {
        /// <summary>
        /// Stable lesson id, unique within its learning path.
        /// </summary>
        public string LessonId { get; set; }

        /// <summary>
        /// Optional learning-path node to mark complete after this lesson.
        /// </summary>
        public string Complete { get; set; } = "";

        /// <summary>
        /// The committed ordering of the lesson's steps: each entry is the
        /// <see cref="WebPageDocumentLessonStep.StepId"/> of an embedded step.
        /// </summary>
        [ApiFormat()]
        public List<string> StepIds { get; set; } = new List<string>();

        /// <summary>
        /// Steps in authored order.
        /// </summary>
        [ApiFormat()]
        public List<WebPageDocumentLessonStep> Steps { get; set; } = new List<WebPageDocumentLessonStep>();
    }
}
