namespace Veldetro.Core.Lessons.Seed
{
    /// <summary>
    /// An answer as a quiz json writes it: the answer's text, then optionally "|" and a note for
    /// authors that is not stored.
    /// </summary>
    public class QuestionAnswerParts
    {
        public string Text { get; }

        public QuestionAnswerParts(string answerText)
        {
            var text = answerText ?? "";
            var bar = text.IndexOf('|');
            Text = (bar >= 0 ? text.Substring(0, bar) : text).Trim();
        }
    }
}
