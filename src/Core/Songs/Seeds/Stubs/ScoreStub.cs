/*
 * Seeds a Score. It is built either by wrapping an existing Score with a known artist and id, or
 * from a title plus a factory that supplies part stubs later. Fluent With methods set metadata
 * before the data layer asks for the model. CreateStub then builds the Score, converts each part
 * stub into a ScorePart on it, applies artist credits, and runs the optional OnCreated callback
 * last. Updates of stored scores are skipped once a score has a released version number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using IZ.Core.Utils;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.WebPages.Seed;
using FenreVex.Data;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    public class ScoreStub : DataStub<Score>, IScore, ICardItem
    {
        public static string GetId(string title, string? subtitle = null)
        {
            // Produces the kebab-cased title, then a hyphen and the kebab-cased subtitle only when
            // the subtitle is not null or whitespace.
            return $"{title.ToKebabCase(true)}{(string.IsNullOrWhiteSpace(subtitle) ? "" : $"-{subtitle.ToKebabCase(true)}")}";
        }

        private string? _id;
        /// <summary>
        /// The first constructor sets the id up front; the second derives it on first read, so
        /// WithSubtitle must run before anything reads Id or the cached id will leave out the
        /// subtitle.
        /// </summary>
        public string Id => _id ??= GetId(Title, Subtitle);

        public override string ItemId => Id;

        public string Title { get; }

        public string CoverImagePath =>
            $"media/sheet-music/{PrimaryArtist.Id}/{Title.Slugify()}/{PrimaryArtist.Id}_{Title.Slugify()}_cover.png";

        public string? About { get; private set; }
        public string? Subtitle { get; private set; }

        public ushort MovementNumber { get; private set; }

        /// <summary>
        /// The factory runs at most once, on first read, and the resulting list is reused
        /// afterwards.
        /// </summary>
        public List<ScorePartStub> Parts => _parts ?? (_parts = _getParts.Invoke());

        public WellKnownArtist PrimaryArtist { get; private set; }
        public List<KeySignature> KeySignatures { get; } = new();
        public List<WebPageSectionStub> WebPageSections { get; } = new();

        private List<ScorePartStub>? _parts;
        private readonly Func<List<ScorePartStub>>? _getParts;
        private readonly SongClassification _classification;

        public ScoreStub
            (
                SongClassification classification,
                string artistId,
                string scoreId,
                Score score
            ) : base(score)
        {
            _id = scoreId;
            _classification = classification;
            Title = score.Title;
            About = score.About;
            // An artist id that is not in WellKnownArtist.List throws at construction instead of
            // later during seeding.
            PrimaryArtist = WellKnownArtist.List.FirstOrDefault(a => a.Id == artistId)
                            ?? throw new KeyNotFoundException("No artist for " + artistId);
            // Credits go onto the supplied score right away; CreateStub applies them again to any
            // Score it builds.
            Credits.ApplyToScore(score, PrimaryArtist);
            _getParts = () => new List<ScorePartStub>();
        }

        public ScoreStub
            (
                SongClassification classification,
                string title,
                Func<List<ScorePartStub>> getParts
            ) : base(null)
        {
            Title = title;
            _classification = classification;
            _getParts = getParts;
        }

        public ScoreStub WithAbout(string preview)
        {
            // Previews longer than 160 characters are rejected with an exception; those of 160 or
            // fewer are accepted.
            if (preview.Length > 160)
                throw new SystemException("Score about preview too long '" + preview + "'");
            About = preview;
            return this;
        }

        public ScoreStub WithPrimaryArtist(WellKnownArtist artist)
        {
            PrimaryArtist = artist;
            return this;
        }

        public Action<Score>? OnCreated { get; private set; }

        public ScoreStub WithOnCreated(Action<Score> created)
        {
            OnCreated = created;
            return this;
        }

        public ScoreStub WithKeySignature(KeySignature keySignature)
        {
            KeySignatures.Add(keySignature);
            return this;
        }

        public ScoreStub WithWebPageSection(params WebPageSectionStub[] webPageSection)
        {
            WebPageSections.AddRange(webPageSection);
            return this;
        }

        public ScoreStub WithSubtitle(string subtitle, ushort movementNum = 0)
        {
            Subtitle = subtitle;
            MovementNumber = movementNum;
            return this;
        }

        protected override Task UpdateDataModel(IZContext context, Score dbData, bool isInsert)
        {
            // Don't update a score that has been released
            if (!isInsert)
                if (dbData.ReleasedVersionNumber != null)
                    return Task.CompletedTask;

            // Inserts always reach the base update; only existing scores without a released
            // version get updated.
            return base.UpdateDataModel(context, dbData, isInsert);
        }

        protected override Score CreateStub(IZContext context)
        {
            // The computed Id becomes the model's key, which ties the stored row to this stub's
            // title and subtitle.
            var score = context.CreateModelId<Score, string>(Id);
            score.Title = Title;
            score.Subtitle = Subtitle;
            score.MovementNumber = MovementNumber;
            score.License = License.Exercise;
            score.Classification = _classification;
            score.About = About;
            foreach (var part in Parts)
            {
                // Each part is created through the score itself, so every part shares the score's
                // context.
                score.Parts.Add(part.ToScorePart(score));
            }

            if (PrimaryArtist != null)
                Credits.ApplyToScore(score, PrimaryArtist);
            else throw new ArgumentException("No artist for " + Title);

            // Runs after parts and credits are added, so the callback sees the finished score.
            OnCreated?.Invoke(score);
            return score;
        }
    }
}
