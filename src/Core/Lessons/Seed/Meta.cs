/*
 * Seed stubs that write a lesson step's quiz into the database from its metadata. A QuizStub
 * shares the step's ItemId and makes one QuestionStub per question, which makes one
 * QuestionAnswerStub per answer, each id built from the parent id and position. On update, the
 * quiz sets its title and upserts each question, matching existing rows by id; each question does
 * the same for its answers. Each collection is then replaced by the upserted list, so rows missing
 * from the metadata are no longer in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Json;
using Microsoft.Extensions.DependencyInjection;
using Serilog;

namespace Veldetro.Core.Lessons.Seed;

public class QuestionStub : DataStubId<Question>
{
    public List<QuestionAnswerStub> Answers { get; set; } = new();

    private QuestionMeta _meta;
    
    /// <summary>
    /// Ids are the quiz id plus position, e.g. "a/b-0", "a/b-1", so reordering questions in the
    /// metadata changes which stored row each id updates.
    /// </summary>
    public QuestionStub(QuizStub quiz, int idx, QuestionMeta meta)
        : base($"{quiz.ItemId}-{idx}", null)
    {
        _meta = meta;

        for (var a = 0; a < meta.Answers.Count; a++)
        {
            Answers.Add(new QuestionAnswerStub(this, a, meta.Answers[a]));
        }
    }
    
    protected override async Task UpdateDataModel(IZContext context, Question dbData, bool isInsert)
    {
        dbData.Heading = _meta.Heading;
        dbData.Body = _meta.Body;
        // The first listed answer is marked correct, so the metadata must list it first and have
        // at least one answer.
        dbData.CorrectAnswerId = Answers.First().ItemId;
        
        var newAnswers = new List<QuestionAnswer>();
        foreach (var answers in Answers)
        {
            // An existing answer with the same id is passed in to be updated; null is passed when
            // none exists.
            newAnswers.Add(await answers.Upsert(context,
                dbData.Answers.FirstOrDefault(q => q.Id == answers.ItemId)));
        }

        dbData.Answers = newAnswers;
    }
}


public class QuestionMeta : TransientObject
{
    public string Heading { get; set; }
    public string Body { get; set; }
    public List<string> Answers { get; set; } = new();
}

public class QuizMeta: TransientObject
{
    public string Title { get; set; }
    public List<QuestionMeta> Questions { get; set; } = new();
}

public class QuizStub : DataStubId<Quiz>
{
    public List<QuestionStub> Questions { get; set; } = new();
    
    private QuizMeta _meta;
    
    public QuizStub(LessonStepStub lessonStep, QuizMeta meta)
        : base(lessonStep.ItemId, null)
    {
        _meta = meta;

        for (var q = 0; q < meta.Questions.Count; q++)
        {
            Questions.Add(new QuestionStub(this, q, meta.Questions[q]));
        }
    }
    
    protected override async Task UpdateDataModel(IZContext context, Quiz dbData, bool isInsert)
    {
        dbData.Title = _meta.Title;

        var newQuestions = new List<Question>();
        foreach (var question in Questions)
        {
            newQuestions.Add(await question.Upsert(context,
                dbData.Questions.FirstOrDefault(q => q.Id == question.ItemId)));
        }

        dbData.Questions = newQuestions;
    }
}
