/*
 * Runs one note-reading exercise round on the exercises screen. The launch query picks the score
 * part, stage, challenge and seed. StartRound opens a practice session, has the grading API
 * prepare a round, builds a NoteReadingGame from that preparation, and renders the part through an
 * off-screen stage into the on-page document. RenderPrompt rebuilds the answer buttons for each
 * target. Answers go to the game, and once the round is complete Finish submits the response and,
 * for challenges, shows stars. Comparing the requested query with the started one decides when a
 * round restarts, and a separately loaded theory article appears only when the core page allows
 * it.
 */
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib;
using Components.EngravedDocument;
using Pages.Play.InfiniteScroll;
using Pages.WebPages;
using Veldetro.Core.Analytics;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Sitemap.Exercises;
using static Veldetro.Core.TuneLib;
using Veldetro.Core.WebPages;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Exercises
{
    /// <summary>
    /// Note-reading round, decided by the portable core.  Unity renders the score; spelling,
    /// choices and grading come from the core.
    /// </summary>
    public partial class SightReadingController : ExercisesScreenSubPageController<SongExercisesPage>
    {
        readonly Label _prompt;
        readonly Label _feedback;
        readonly Label _score;
        readonly VisualElement _buttons;
        readonly WebPageController _article;
        readonly EngravedDocument _music;
        EngravedDocumentStage _musicStage;
        readonly VisualElement _articleHost;

        NoteReadingGame _game;
        string _letter;                 // a letter awaiting its accidental
        /// <summary>
        /// Id of the prepared round from GradePrepare. Finish needs it and does nothing while it is
        /// null.
        /// </summary>
        string _sessionId;
        /// <summary>
        /// Sent both inside the response and alongside it when finishing; it is regenerated for
        /// every round.
        /// </summary>
        string _clientAttemptId;
        /// <summary>
        /// The query most recently requested through ApplyLaunch.
        /// </summary>
        string _launchQuery;
        /// <summary>
        /// The query the current round was started from. Whenever it differs from the requested
        /// query, the next visible moment restarts the round.
        /// </summary>
        string _startedQuery;
        LessonSightReading.Launch _launch = new LessonSightReading.Launch();

        public SongStub ItemData { get; set; }

        /// <summary>
        /// The launch query names the score, part, challenge, stage and seed.
        /// A changed query restarts the round while the page is visible.
        /// </summary>
        public void ApplyLaunch(string query)
        {
            _launchQuery = query;
            // While the page is hidden nothing starts here; OnBecameVisible picks up the changed
            // query later.
            if (IsVisible && _startedQuery != query) StartRound().Forget();
        }

        protected override void OnBecameVisible()
        {
            base.OnBecameVisible();
            // Starts a round on the first showing, or when the query changed while the page was
            // hidden.
            if (_game == null || _startedQuery != _launchQuery) StartRound().Forget();
            // The core page owns the theory article and its publication status.
            LoadArticle().Forget();
        }

        public SightReadingController(ExercisesScreen screen, VisualElement root) : base(screen, root)
        {
            _music = new EngravedDocument();
            _articleHost = new VisualElement { name = "sightReadingArticleSections" };
            // Placeholder id; StartRound replaces it for every round.
            _clientAttemptId = System.Guid.NewGuid().ToString("N");
            var hostedArticle = root.Q<VisualElement>("sightReadingArticle");
            // Detached from its place in the layout and handed to the WebPageController below,
            // which shows the article inside _articleHost instead.
            hostedArticle.RemoveFromHierarchy();
            _prompt = new Label("Name this note") { name = "sightPrompt" };
            _feedback = new Label("Press a letter") { name = "sightFeedback" };
            _feedback.style.whiteSpace = WhiteSpace.Normal;
            _score = new Label("") { name = "sightScore" };
            _buttons = new VisualElement { name = "sightButtons" };
            _buttons.style.flexDirection = FlexDirection.Row;
            _buttons.style.flexWrap = Wrap.Wrap;
            // The order of these Add calls sets the vertical order: score, feedback, prompt,
            // tally, then buttons.
            Root.Add(_music);
            _music.FitsPages = true;
            _music.style.minHeight = 180;
            _music.style.flexGrow = 0;
            Root.Add(_feedback);
            Root.Add(_prompt);
            Root.Add(_score);
            Root.Add(_buttons);
            ComposePortable(ExerciseDefinition.NoteReading);
            _article = new WebPageController(screen, hostedArticle,
                scroll: Root.Q<ScrollView>("portableContent"));
            _articleHost.AddToClassList("card");
            _articleHost.style.display = DisplayStyle.None;
            // The article card sits in the portable scroll view and stays hidden until LoadArticle
            // decides to show it.
            Root.Q<ScrollView>("portableContent").Add(_articleHost);
        }

        async UniTask LoadArticle()
        {
            try
            {
                var page = await Tune.Me.Cache.LoadWebPage("exercises/sight-reading");
                // The page may have been hidden while the request was in flight; in that case the
                // result is dropped.
                if (!IsVisible) return;
                if (SightReadingArticle.Shows(page))
                {
                    _article.ShowEmbeddedSections(page, _articleHost);
                    _articleHost.style.display = DisplayStyle.Flex;
                }
                else
                {
                    _articleHost.Clear();
                    _articleHost.style.display = DisplayStyle.None;
                }
            }
            catch (System.Exception exc)
            {
                // Any failure, including an unpublished page, is only logged at debug level, and
                // the card is emptied and hidden.
                ZContexts.Debug(Log, "[SIGHT] article is not published or unavailable ({type})", exc.GetType().Name);
                _articleHost.Clear();
                _articleHost.style.display = DisplayStyle.None;
            }
        }

        public override void Dispose()
        {
            // The stage is a Unity GameObject created lazily in StartRound, so it must be
            // destroyed explicitly here.
            if (_musicStage != null) Object.Destroy(_musicStage.gameObject);
            _article.Dispose();
            base.Dispose();
        }

        async UniTask StartRound()
        {
            // Rounds need the app's Unity client context to have finished starting. A failed
            // startup rethrows its exception here instead of preparing a round.
            if (Context.Root is not Lib.TuneUnity client) throw new System.InvalidOperationException("Sight reading requires the existing client context");
            await client.AwaitStart();
            if (client.StartupException != null) throw client.StartupException;
            // The started query is recorded before any grading request, so an ApplyLaunch with the
            // same query during the requests does not start a second round.
            _startedQuery = _launchQuery;
            _launch = LessonSightReading.Parse(_launchQuery);

            var part = ReadingPart();
            // With no usable part the round stops before any practice session is opened, and the
            // existing game is left as it was.
            if (part == null) { _feedback.text = "That sight-reading stage is not in the catalogue"; return; }
            // An explicit stage wins; otherwise the score's own stage, then the default one.
            var stage = string.IsNullOrEmpty(_launch.StageId)
                ? LessonSightReading.StageForScore(part.ScoreId) ?? "treble-naturals"
                : _launch.StageId;

            // A practice session is opened first; its id ties the prepared round to it.
            var practice = await ZContexts.BeginRequest<GradeMutations>(Context)
                .PracticeSessionBegin(new PracticeBeginArgs
                {
                    Context = Context,
                    InstrumentType = Veldetro.Core.Songs.InstrumentType.Piano,
                })
                .Execute();
            // Use the supplied reproducible round when restoring an attempt.
            var seed = ExercisePreparation.ParseSeed(_launchQuery) ?? new System.Random().Next(1, int.MaxValue);
            // The server prepares the round from the part, stage, challenge and seed. The id it
            // returns is what Finish reports against.
            var round = await ZContexts.BeginRequest<GradeMutations>(Context)
                .GradePrepare(new GradePrepareArgs
                {
                    Context = Context,
                    PracticeSessionId = practice.Id,
                    ScoreId = part.ScoreId,
                    ScorePartId = part.Id,
                    ChallengeId = _launch.ChallengeId,
                    ExerciseKind = Veldetro.Core.Songs.ExerciseKind.NoteReading,
                    ExerciseSeed = seed,
                    StageId = stage,
                })
                .Execute();
            _sessionId = round.Id;
            _clientAttemptId = System.Guid.NewGuid().ToString("N");
            // If the server returns no preparation, one is built locally from the same part, seed
            // and stage at the total-beginner level.
            var preparation = round.ExercisePreparation ?? ExerciseFinish.BuildPreparation(
                part, Veldetro.Core.Songs.ExerciseKind.NoteReading, seed, stage,
                Veldetro.Core.Skills.Levels.SkillLevel.TotalBeginner);
            // All targets the part can offer are collected, then narrowed to those whose ids the
            // preparation selected.
            var pool = NoteReadingRound.ResolvePrepared(
                NoteReadingRound.Collect(part), preparation.TargetIds);
            _game = new NoteReadingGame(preparation, pool, true);
            TuneAnalytics.Current?.CtaPromptPresented("sight_reading");
            // The prompt and buttons appear before the score finishes rendering, so the round can
            // be played while the strip loads.
            RenderPrompt();

            // Select the loaded infinite scroll prefab after the portable surface is ready.
            var scrollContainer = Object.FindAnyObjectByType<InfiniteScrollContainer>(FindObjectsInactive.Include);
            // The infinite scroll container is searched for even when inactive. If it is missing,
            // the round is already playable but no score is drawn.
            if (scrollContainer == null) { _feedback.text = "The score renderer is still loading. Open the exercise again to retry."; return; }
            // The stage is created once and reused by later rounds.
            if (_musicStage == null) _musicStage = EngravedDocumentStage.Create(scrollContainer.containerPrefab);
            var pages = await _musicStage.RenderStrip(Context, part.Score,
                Veldetro.Core.Engraving.EngravingOptions.ForSightReading(Context, part),
                new Veldetro.Core.Time.BeatRange(0, Veldetro.Core.Time.SongBeatSpans.GetBeatEndNumber(part)));
            // If the page was hidden while rendering, the textures are not applied and the target
            // is not highlighted.
            if (!IsVisible) return;   // a lesson may have opened meanwhile
            _music.SetPages(pages.Select(page => page.Texture));
            HighlightTarget();
        }

        void RenderPrompt()
        {
            if (_game == null) return;
            var note = _game.Current;
            HighlightTarget();
            // Three prompt states: while the worked example shows; right after it, with no scored
            // answers yet; and for every later note.
            _prompt.text = _game.ShowingExample
                ? "Worked example — not scored"
                : _game.Answers.Count == 0 ? "Example complete — first scored note" : "Name the next note";
            _feedback.text = note.StaffLocation ?? "";
            // The denominator is a fixed 20, whatever the pool holds.
            _score.text = _game.Answers.Count + " / " + 20;
            _buttons.Clear();

            // Chord targets offer chord symbols; note targets offer the letter names.
            System.Collections.Generic.IReadOnlyList<string> choices = note.Kind != NoteReadingTargetKind.Note
                ? _game.ChordButtons.ToList() : _game.LetterButtons;
            foreach (var choice in choices)
            {
                var button = new Button { text = choice, name = NoteReadingGame.ButtonName(choice) };
                button.clicked += () =>
                {
                    // `note` is the target captured when the buttons were built. If its spelling
                    // has an accidental, the letter is only stored and the accidental buttons
                    // below complete the answer.
                    if (note.Kind == NoteReadingTargetKind.Note && note.Note?.ToAccidentalValue() != 0)
                    {
                        // A spelling with an accidental asks for it as a second step.
                        _letter = choice;
                        _feedback.text = "Choose natural, sharp or flat.";
                        return;
                    }
                    OnAnswer(choice);
                };
                button.style.minWidth = 44;  // mobile touch target
                button.style.minHeight = 44;
                button.style.marginRight = 8;
                button.style.marginBottom = 8;
                _buttons.Add(button);
            }

            // When a spelling needs an accidental, the second step offers it as an explicit control.
            if (note.Kind == NoteReadingTargetKind.Note && note.Note?.ToAccidentalValue() != 0)
            {
                // Accidental buttons share the container with the letters. A click does nothing
                // until a letter has been stored, then submits the letter combined with this
                // accidental.
                foreach (var accidental in _game.AccidentalButtons)
                {
                    var button = new Button(() =>
                    {
                        if (_letter != null) OnAnswer(NoteReadingGame.CombineSpelling(_letter, accidental));
                    });
                    // "" is shown as natural and "#" as sharp; any other value is shown as flat.
                    button.text = accidental == "" ? "♮" : accidental == "#" ? "♯" : "♭";
                    button.tooltip = accidental == "" ? "Natural" : accidental == "#" ? "Sharp" : "Flat";
                    button.name = NoteReadingGame.AccidentalButtonName(accidental);
                    button.style.minWidth = 44;
                    button.style.minHeight = 44;
                    _buttons.Add(button);
                }
            }
        }

        void OnAnswer(string spelling)
        {
            // Answers arriving before a game exists or after the round is complete are ignored.
            if (_game == null || _game.RoundComplete) return;
            var result = _game.Answer(spelling);
            // A pending letter is cleared with every answer, so it never carries over to the next
            // target.
            _letter = null;
            _feedback.text = result.Explanation;
            // On completion the buttons are left as they are and Finish runs without being
            // awaited.
            if (_game.RoundComplete) { HighlightTarget(); Finish().Forget(); }
            else { RenderPrompt(); _feedback.text = result.Explanation; }
        }

        async UniTask Finish()
        {
            // Nothing is submitted unless a round was prepared.
            if (_game == null || _sessionId == null) return;
            await ZContexts.BeginRequest<GradeMutations>(Context)
                .GradeFinish(new GradeFinishArgs
                {
                    Context = Context,
                    ScoreSessionId = _sessionId,
                    ExerciseResponse = _game.ToResponse(_clientAttemptId),
                    ClientAttemptId = _clientAttemptId,
                })
                .Execute();
            TuneAnalytics.Current?.CtaRoundCompleted("sight_reading");
            // Counts feedback entries marked FirstCorrect, that is, targets answered correctly at
            // the first try.
            _score.text = "Round complete — " + _game.Feedback.Count(f => f.FirstCorrect)
                + " first-answer correct";
            // Stars appear only for a challenge launch that names a passing value. The session is
            // refreshed first so that Stars reads the user's updated record.
            if (!string.IsNullOrEmpty(_launch.ChallengeId) && _launch.Passing.HasValue)
            {
                await Tune.RefreshSession();
                var stars = LessonSightReading.Stars(Tune.Me.CurrentUser, _launch.ChallengeId, _launch.Passing.Value);
                _score.text += " — " + LessonSightReading.StarText(stars);
            }
        }

        /// <summary>
        /// Without a named score, the first part of the current song (or the note-reading song) is read.
        /// A named part must match the score's part.
        /// </summary>
        Veldetro.Core.Songs.Scores.ScorePart ReadingPart()
        {
            // Example: with no ScoreId and no ItemData, the first part of the first score of the
            // first note-reading seed song is used, or null if that score has no parts.
            if (string.IsNullOrEmpty(_launch.ScoreId))
                return (ItemData ?? ExercisesSeed.NoteReading.Songs.First()).Scores.First().Data.Parts.FirstOrDefault();
            var part = LessonSightReading.Part(_launch.ScoreId);
            if (part == null) return null;
            // A part id in the query that differs from the found part's id rejects it, and
            // StartRound then reports the stage as missing.
            if (!string.IsNullOrEmpty(_launch.PartId) && part.Id != _launch.PartId) return null;
            return part;
        }
    }
}
