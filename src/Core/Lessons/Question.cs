using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Data;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    ///     One question of a <see cref="Quiz" />; <see cref="CorrectAnswerId" /> names the right one of its
    ///     <see cref="Answers" />.
    /// </summary>
    [Table("Questions")]
    public class Question : ModelId
    {
        public string Heading { get; set; }

        public string Body { get; set; }

        [MaxLength(128)]
        public string CorrectAnswerId { get; set; }

        public List<QuestionAnswer> Answers { get; set; } = [];

        public Task<QuestionAnswer[]> GetAnswers() => this.ResolveArray<QuestionAnswer>(Id, nameof(Answers), "QuestionId");

        [MaxLength(128)]
        [ForeignKey(nameof(Quiz))]
        public string QuizId { get; set; }

        public Quiz Quiz { get; set; }
    }
}
