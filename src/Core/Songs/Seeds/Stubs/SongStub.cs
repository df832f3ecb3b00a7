/*
 * Describes a song for seeding and turns it into a Song data model together with its scores.
 * Scores come either from a loader function, run on first access to Scores and then cached, or
 * from the scores passed to the second constructor, which appends them to that same list.
 * CreateStub builds the Song and folds each score's stubbed data into it. UpdateDataModel fills in
 * a missing creation time before the base update runs.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Utils;
using Veldetro.Core.WebPages.Seed;
using FenreVex.Data;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    public class SongStub : DataStub<Song>, ICardItem
    {
        private readonly Func<ScoreStub[]> _scoreLoader;
        private List<ScoreStub>? _scores;

        public override string ItemId => Id;
        
        public string Id { get; }
        public string Title { get; internal set; }

        public string CoverImagePath => $"media/songs/{Id}/{Id}_cover.png";

        public string? About { get; private set; }
        public WebPageContentStub? WebPage { get; set; }
        /// <summary>
        /// The loader runs only on first access; later reads and additions use the cached list.
        /// </summary>
        public List<ScoreStub> Scores => _scores ??= _scoreLoader().ToList();

        public SongClassification Classification { get; }
        public ExerciseKind ExerciseKind { get; private set; }

        private List<string> _filePaths = new List<string>();

        public SongStub(SongClassification classification, string title, Func<ScoreStub[]> scoreLoader) : base(null)
        {
            // The id is the title in kebab case, so titles with the same kebab form give the same
            // id.
            Id = title.ToKebabCase(true);
            Title = title;
            Classification = classification;
            _scoreLoader = scoreLoader;
        }
        
        public SongStub(string id, SongClassification classification, params ScoreStub[] scores) : base(null)
        {
            Classification = classification;
            Id = id;
            // The empty loader makes Scores start empty, so it holds exactly the scores passed in.
            _scoreLoader = () => Array.Empty<ScoreStub>();
            WithScores(scores);
        }

        public void WithScores(params ScoreStub[] scores) 
        {
            foreach (var score in scores) {
                // While the song's own Title or About is blank, each falls back to the first score
                // that has a non-blank value.
                if (string.IsNullOrWhiteSpace(Title)) {
                    Title = score.Title;
                }
                if (string.IsNullOrWhiteSpace(About)) {
                    About = score.About;
                }
                Scores.Add(score);
            }
        }

        protected override async Task UpdateDataModel(IZContext context, Song dbData, bool isInsert)
        {
            // A creation time before an early cutoff is treated as never set and replaced with the
            // current time.
            if (dbData.CreatedAt < new DateTime(1971,1,1)) {
                ZContexts.Information(context.Log, "[DB] create {date}", dbData.CreatedAt);
                dbData.CreatedAt = ZEnv.Now;
            }
            await base.UpdateDataModel(context, dbData, isInsert);
        }

        public SongStub WithAbout(string preview)
        {
            // A preview over 160 characters throws instead of being cut.
            if (preview.Length > 160) {
                throw new SystemException("Song about preview too long '" + preview + "'");
            }
            About = preview;
            return this;
        }

        public SongStub WithExerciseKind(ExerciseKind kind)
        {
            ExerciseKind = kind;
            return this;
        }

        protected override Song CreateStub(IZContext context)
        {
            var data = new Song {
                Context = context,
                Id = Id,
                Title = Title,
                Classification = Classification,
                ExerciseKind = ExerciseKind,
                About = About
            };
            
            foreach (var score in Scores) {
                var s = score.Stub(context);
                // The song keeps the highest license among its scores and combines their genre
                // flags with OR; an empty About is filled from the first score that has one.
                if (s.License > data.License) data.License = s.License;
                if (string.IsNullOrWhiteSpace(data.About)) data.About = s.About;

                data.Scores.Add(s);
                data.Genres |= s.Genres;
            }
            return data;
        }

        
    }
}
