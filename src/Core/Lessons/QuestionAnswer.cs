/*
 * Stores one answer option as its own row, tied to its question by QuestionId. Whether it is the
 * right answer is recorded on the question, not here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    ///     One answer of a <see cref="Question" />.
    /// </summary>
    [Table("QuestionAnswers")]
    public class QuestionAnswer : ModelId
    {
        public string Text { get; set; }

        [MaxLength(128)]
        [ForeignKey(nameof(Question))]
        public string QuestionId { get; set; }

        public Question Question { get; set; }
    }
}
