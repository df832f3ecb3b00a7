using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One selectable answer within a quiz question. Answers stay sortable by
    /// their authored <see cref="Order"/>.
    /// </summary>
    public class WebPageDocumentAnswer : TransientObject
    {
        /// <summary>
        /// Stable answer id, unique within its question.
        /// </summary>
        public string AnswerId { get; set; }

        /// <summary>
        /// Authored display order within the question.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Display HTML for the answer.
        /// </summary>
        public string Text { get; set; }
    }

    /// <summary>
    /// One question within a quiz. Carries its authored card content (heading
    /// and body) alongside its ordered answer list.
    /// </summary>
    public class WebPageDocumentQuestion : TransientObject
    {
        /// <summary>
        /// Stable question id, unique within its quiz.
        /// </summary>
        public string QuestionId { get; set; }

        /// <summary>
        /// Authored display order within the quiz.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Display heading shown on the question card.
        /// </summary>
        public string Heading { get; set; }

        /// <summary>
        /// Display HTML for the question card's prompt text.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// Id of the answer marked correct, resolving back to
        /// <see cref="Answers"/>.
        /// </summary>
        public string CorrectAnswerId { get; set; }

        /// <summary>
        /// Answer choices, in authored order.
        /// </summary>
        [ApiFormat()]
        public List<WebPageDocumentAnswer> Answers { get; set; } = new List<WebPageDocumentAnswer>();
    }

    /// <summary>
    /// Authored quiz shared by the launch page and lessons. Questions stay
    /// sortable by their authored <see cref="WebPageDocumentQuestion.Order"/>.
    /// </summary>
    public class WebPageDocumentQuiz : TransientObject
    {
        /// <summary>
        /// Stable quiz id.
        /// </summary>
        public string QuizId { get; set; }

        /// <summary>
        /// Display title shown above the question list.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Questions, in authored order.
        /// </summary>
        [ApiFormat()]
        public List<WebPageDocumentQuestion> Questions { get; set; } = new List<WebPageDocumentQuestion>();
    }
}
