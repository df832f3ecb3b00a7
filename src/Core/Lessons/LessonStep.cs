/*
 * Stores one lesson step as a row and links it by id columns to its page content, its challenges,
 * an optional quiz and its lesson. Each relation also has a Get method that resolves it when
 * asked.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    ///     One step of a <see cref="Lesson" />: an authored page, its challenges
    ///     and an optional quiz.
    /// </summary>
    [Table("LessonSteps")]
    public class LessonStep : ModelId
    {
        public WebPageContent WebPageContent { get; set; }

        [MaxLength(200)]
        [ApiFormat(null, "Me")]
        public string WebPageContentId { get; set; }

        /// <summary>
        /// Resolved as Required, while GetQuiz below is Optional.
        /// </summary>
        public Task<WebPageContent> GetWebPageContent() => ResolveLocalId<WebPageContent>(nameof(WebPageContent)).Required();

        /// <summary>
        /// Steps of a lesson compare this value to tell a forward move of the learner's pointer
        /// from a move back.
        /// </summary>
        public int Order { get; set; }

        [OutputIgnore]
        public LessonStepFlags Flags { get; set; }

        /// <summary>
        /// Flags is left out of output, so this exposes the same bits as a plain number. It is not
        /// stored, since it only reads and writes Flags.
        /// </summary>
        [NotMapped]
        public uint FlagVal
        {
            get => (uint)Flags;
            set => Flags = (LessonStepFlags)value;
        }

        /// <summary>
        ///     How many of the <see cref="Challenges" /> must earn a star before the step is met.
        /// </summary>
        public int ChallengeRequirement { get; set; }

        [ApiFormat(null, "Me")]
        public List<LessonChallenge> Challenges { get; set; } = [];

        /// <summary>
        /// Loads the challenges whose LessonStepId column equals this step's Id.
        /// </summary>
        [ApiFormat(null, "Me")]
        public Task<LessonChallenge[]> GetChallenges() => this.ResolveArray<LessonChallenge>(Id, nameof(Challenges), "LessonStepId");

        [MaxLength(128)]
        public string QuizId { get; set; }

        [ApiFormat(null, "Me")]
        public Quiz Quiz { get; set; }

        [ApiFormat(null, "Me")]
        public Task<Quiz> GetQuiz() => ResolveLocalId<Quiz>(nameof(Quiz)).Optional();

        [MaxLength(128)]
        [ForeignKey(nameof(Lesson))]
        public string LessonId { get; set; }

        public Lesson Lesson { get; set; }
    }
}
