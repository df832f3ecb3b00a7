/*
 * An answer stub whose id is the question's ItemId, "-" and the index, for example "q1-2". Its
 * text is parsed once, when the stub is built.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;

namespace Veldetro.Core.Lessons.Seed;

public class QuestionAnswerStub : DataStubId<QuestionAnswer>
{
    private QuestionAnswerParts _parts;

    public QuestionAnswerStub(QuestionStub q, int idx, string answerText) : base($"{q.ItemId}-{idx}")
    {
        _parts = new QuestionAnswerParts(answerText);
    }

    protected override Task UpdateDataModel(IZContext context, QuestionAnswer dbData, bool isInsert)
    {
        // Only the parsed Text is written to the row, on insert and on update alike.
        dbData.Text = _parts.Text;
        return Task.CompletedTask;
    }
}
