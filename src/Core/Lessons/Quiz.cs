/*
 * Holds a quiz's title and its questions. The questions live in their own table, and GetQuestions
 * loads those whose QuizId equals this quiz's Id.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Data;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    ///     The questions of a quiz step.
    /// </summary>
    [Table("Quizzes")]
    public class Quiz : ModelId, IQuestionSet
    {
        public string Title { get; set; }

        public List<Question> Questions { get; set; } = [];

        public Task<Question[]> GetQuestions() => this.ResolveArray<Question>(Id, nameof(Questions), "QuizId");
    }
}
