/*
 * Runs one play at a time on a single screen object: a graded attempt at a playable, lesson
 * challenge, sheet music or score, a Listen playback of a playable, and score previews in between.
 * Each start goes through PlayScorePart, which claims the one PlayLifecycle, builds a
 * TrainingSession from the caller's factory, then runs either Train (graded attempts on an
 * instrument) or ReviewTrain (synth playback with paging and looping). The play always ends
 * through the lifecycle's Finish callback, SetPlayEnded. After that, a pending Listen request or a
 * Try this request starts the next play at once. The grader, recording stream and key lights are
 * shared fields that ReleaseGrader tears down before each new phase and at the end, and EndPreview
 * clears the preview fields whenever a play starts or ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cysharp.Threading.Tasks;
using Components.EngravedDocument;
using Components.Pausing;
using Components.Splash;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using Lib.Behaviours;
using Audio.Midi.Output;
using static Lib.TuneUnity;
using Audio.Midi.VirtualKeyboard;
using Pages.Play.InfiniteScroll;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Engraving;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Lessons;
using Veldetro.Core.Recording.KeyLights;
using static Veldetro.Core.Sitemap.RemoteControlLink;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Veldetro.Core.Users;
using Veldetro.Midi.Recording;
using UnityEngine;
using Zenject;
using GuideKey = Veldetro.Core.Recording.KeyLights.GuideKey;
using KeyLightOutput = Audio.Midi.Output.KeyLightOutput;
using PlayedNote = Veldetro.Core.Recording.PlayedNote;
using Note = Veldetro.Core.Songs.Scores.Note;

namespace Pages.Play
{

   /// <summary>
   /// The object stays inactive while nothing plays or previews: the injected constructor hides it,
   /// and both SetPlayEnded and EndPreview hide it again.
   /// </summary>
   [ApiDocs("Container for the song itself")]
   public class PlayBehaviour: TuneBehaviour
   {
      /// <summary>
      /// Set in the Unity inspector; it shows progress text while a play loads and is hidden once
      /// grading, a preview or the review playback takes the screen.
      /// </summary>
      [SerializeField] public LoadingScreen           LoadingScreen;
      
      /// <summary>
      /// Grades the current trainer's phase. Train replaces it for each trainer, and ReleaseGrader
      /// disposes it and drops its guide subscription.
      /// </summary>
      private Grader                   _grader;
      
      /// <summary>
      /// The instrument's note stream that feeds the grader; it is created together with _grader
      /// and disposed with it in ReleaseGrader.
      /// </summary>
      private MidiDeviceRecording      _recording;
      
      
      
      /// <summary>
      /// Set by Train and cleared by SetPlayEnded; QuitGame ends it early through EndSessionNow.
      /// </summary>
      private TrainingSession          _trainingSession;
      
      // Set when the player chose to just listen: played in Listen mode once this play ends.
      private string                   _pendingReviewPlayableId;

      // Review mode: the played playable's id, and where "Try this" should go.
      private string                   _reviewPlayableId;
      /// <summary>
      /// The attempt id that Try this starts, built by ReviewTrain from the reviewed part's score
      /// id and part id.
      /// </summary>
      private string                   _reviewTryItPlayableId;
      /// <summary>
      /// Set by the review UI's Try this callback. It ends the review loop and the end-screen wait,
      /// and PlayScorePart then starts an attempt and clears it.
      /// </summary>
      private bool                     _reviewTryItRequested;
      
      // Review replay: the settings the learner picked, kept for the attempt after Try this
      private int                      _reviewSpeed;
      /// <summary>
      /// Non-null only after the learner changed speed or hand during a review. Train copies these
      /// picks into the grading options when the options' PlayableId equals
      /// _reviewOptionPlayableId, and then clears both fields so they apply once.
      /// </summary>
      private List<ushort>             _reviewVoices;
      private string                   _reviewOptionPlayableId;
      private ScorePart                _reviewPart;
      /// <summary>
      /// Guards that only one play runs at a time: TryStart hands out an id, and CanContinue(id) is
      /// checked after each await so a quit or a newer lifecycle stops the older loop.
      /// </summary>
      private readonly PlayLifecycle   _lifecycle    =  new PlayLifecycle();
      /// <summary>
      /// Set by ListenMeasures and consumed once by the review loop, as the first beat and the end
      /// beat (exclusive) of the selection.
      /// </summary>
      private (long first, long last)? _reviewMeasureBeats;

      /// <summary>
      /// The three fields below are set by the injected constructor.
      /// </summary>
      private AppFlow                       _appFlow;
      private InfiniteScrollViz             _infiniteScroll;
      private InfiniteScrollUI              _infiniteScrollUi;

      // The open score preview: the opened file (null when nothing is open), the loaded
      // Score, and the shown page.
      private string                        _previewFile;
      private Score                         _previewScore;
      private int                           _previewPage;
      
      // The music document card's page (plain-notation view).
      private int                        _documentPage;
      /// <summary>
      /// Created on the first switch to the document view and kept across previews; EndPreview only
      /// clears it.
      /// </summary>
      private EngravedDocumentStage      _documentStage;
      /// <summary>
      /// True while RenderDocument runs, so toggling back and forth never starts a second render
      /// over the same stage.
      /// </summary>
      private bool                       _documentRendering;
      private LoadingHandle              _loadingHandle;
      
      
      /// <summary>
      /// Also decides whether previews are refused and whether EndPreview may hide the object.
      /// </summary>
      public bool IsPlaying => _lifecycle.IsActive;
      public bool MayReturnToScreen => _lifecycle.MayReturnToScreen;

      public TrainingSession CurrentSession => _trainingSession;
      /// <summary>
      /// Set by Train for each trainer it runs, and set to null by SetPlayEnded.
      /// </summary>
      public IPlayableTrainer CurrentTrainer { get; private set; }
      
      /// <summary>
      /// The scroll visualization seen as the PlayVisualization that Train hands to each Grader.
      /// </summary>
      PlayVisualization Visualization => _infiniteScroll;

      /// <summary>
      /// Zenject method injection. It hides the visualization, this object and the loading screen,
      /// so nothing shows until a play or preview activates it.
      /// </summary>
      [Inject]
      public void Constructor(AppFlow appFlow, InfiniteScrollViz infiniteScrollViz, InfiniteScrollUI infiniteScrollUi)
      {
         _appFlow = appFlow;
         _infiniteScroll = infiniteScrollViz;
         _infiniteScrollUi = infiniteScrollUi;
         
         infiniteScrollViz.gameObject.SetActive( false );
         gameObject.SetActive(false);
         
         LoadingScreen.Hide();
      }

      
      
      // ────────────────────────────────────────────────────────
      // Session Control
      // ────────────────────────────────────────────────────────

      public async UniTask<bool> RequestQuit(string reason)
      {
         // Leaving closes any open preview.
         EndPreview();
         // With nothing playing, quitting succeeds at once and only the preview is closed.
         if ( !IsPlaying ) return true;
         await UniTask.Delay(1);
         QuitGame( reason );
         // The caller resumes only after the lifecycle reports the play ended, which is after
         // Finish has run SetPlayEnded.
         await _lifecycle.WhenEnded;
         return true;
      }

      /// <summary>
      /// Marks the lifecycle as quitting first, so the next CanContinue check in Train or
      /// ReviewTrain stops its loop, then ends the session and the grader early and closes the
      /// virtual keyboard.
      /// </summary>
      private void QuitGame(string reason)
      {
         ZContexts.Information( Log, "[PLAY] quitting game ({reason})...", reason );
         _lifecycle.RequestQuit();

         _trainingSession?.EndSessionNow();
         _grader?.EndSessionNow();
         
         _appFlow.VirtualKeyboard.Close();
         
         ZContexts.Information( Log, "[PLAY] quit game ({reason})...", reason );
      }
      
      

      
      /// <summary>
      /// A graded attempt at a playable; PlayReviewPlayable below plays the same playable in Listen
      /// mode.
      /// </summary>
      public UniTask<bool> PlayPlayable(IPlayBehaviourDelegate delly, string playableId, InstrumentType instrumentType = InstrumentType.Piano)
      {
         return PlayPlayableCore(delly, playableId, instrumentType, false);
      }

      // Listen mode: the playable is played back for the learner to hear.
      public UniTask<bool> PlayReviewPlayable(IPlayBehaviourDelegate delly, string playableId, InstrumentType instrumentType = InstrumentType.Piano)
      {
         return PlayPlayableCore(delly, playableId, instrumentType, true);
      }

      /// <summary>
      /// The factory returns null for a blank id or one that PlayableIdentifier cannot parse (the
      /// second case also shows a toast). PlayScorePart treats a null session as "did not start"
      /// and returns false.
      /// </summary>
      private UniTask<bool> PlayPlayableCore(IPlayBehaviourDelegate delly, string playableId, InstrumentType instrumentType, bool review)
      {
         return PlayScorePart(delly, async (state) =>
         {
            if ( string.IsNullOrWhiteSpace(playableId) )
            {
               ZContexts.Information(Log, "[PLAY] received NULL score ID" );
               return null;
            }

            PlayableIdentifier pid;

            try
            {
               pid = new PlayableIdentifier(playableId);
            }
            catch (Exception e)
            {
               ZContexts.Error(Log, e, "failed to parse playable {id}", playableId);
               Tune.AppFlow.Toasts.ShowError("Failed to identify song");
               return null;
            }

            // The session starts with no extra trainers, and the parsed playable id supplies what
            // is trained.
            return await new TrainingSession(state, Array.Empty<ITrainer>())
               .AddPlayableId(pid);

         },
         instrumentType: instrumentType,
         review: review);
      }

      /// <summary>
      /// The instrument type comes from the first challenge. An empty array makes First throw while
      /// the arguments are built, before any lifecycle starts.
      /// </summary>
      public UniTask<bool> PlayChallenge( IPlayBehaviourDelegate delly, params LessonChallenge[] challenges)
      {
         return PlayScorePart( delly, async (state) =>
         {
            return await new TrainingSession(state, Array.Empty<ITrainer>())
               .AddLessonChallenges(challenges);

         }, instrumentType: (challenges.First()).InstrumentType);
      }

      /// <summary>
      /// Loads the sheet music through the cache, then converts it to a playable score for the
      /// chosen instrument.
      /// </summary>
      public UniTask<bool> PlaySheetMusic(IPlayBehaviourDelegate delly, string artistId, string scoreSlug, InstrumentType instrumentType = InstrumentType.Piano)
      {
         return PlayScorePart( delly, async (state) =>
         {
            var score = await Tune.Me.Cache.LoadSheetMusic( artistId, scoreSlug );
            var ts = new TrainingSession( state, Array.Empty<ITrainer>() );
            var tscore = await Tune.Me.Cache.LoadPlayableScore( score, instrumentType );
            return ts.WithScore( tscore );
         }, instrumentType: instrumentType);
      }

      public UniTask<bool> PlayScore(IPlayBehaviourDelegate delly, Score score, InstrumentType instrumentType = InstrumentType.Piano)
      {
         return PlayScorePart(delly, async (state ) =>
         {
            var ts = new TrainingSession(state, Array.Empty<ITrainer>());
            var tscore = await Tune.Me.Cache.LoadPlayableScore(score, instrumentType);
            return ts.WithScore(tscore);
         }, instrumentType: instrumentType);
      }
      

      /// <summary>
      /// Returns false when a play is already running, when there is no training state or session,
      /// when a quit arrives during setup, or on an exception. Otherwise it returns what Train or
      /// ReviewTrain returned, unless a chained play replaces that result.
      /// </summary>
      private async UniTask<bool> PlayScorePart(IPlayBehaviourDelegate delly, Func<UserTrainingState, UniTask<TrainingSession>> train, InstrumentType instrumentType, bool review = false)
      {
         // A second start while one is running would tangle the two graders over the one instrument.
         if (!_lifecycle.TryStart(out var lifecycleId))
         {
            ZContexts.Information(Log, "[PLAY] ignoring a start while the current lifecycle is still active");
            return false;
         }

         // The song takes the screen from any open preview.
         EndPreview();

         TrainingSession trainingSession = null;
         var finished        = false;

         try
         {
            // Activated before the first await, so the loading text shows while the state and the
            // session are fetched.
            gameObject.SetActive(true);
            LoadingScreen.SetLoadingText("Next...");
            
            var state = await Tune.Me.PlaySessions.GetInstrumentTrainingState(instrumentType);
            // This return still passes through the finally block, so Finish and SetPlayEnded run
            // and the object is hidden again.
            if ( state == null ) return false;

            trainingSession = await train( state );
            // A quit that arrived while the session was being built stops the play here, before
            // any instrument is requested.
            if (!_lifecycle.CanContinue(lifecycleId) || trainingSession == null) return false;

            finished = review
               ? await ReviewTrain(delly, trainingSession, lifecycleId)
               : await Train(delly, trainingSession, lifecycleId);
         }
         catch (Exception e)
         {
            ZContexts.Error(Log, e, "[PLAY] score part ended due to exception");
            _appFlow.Toasts.ShowError("Play", e.Message);
            return false;
         }
         finally
         {
            // Runs on every exit from the try, returns and exceptions included, so the end-of-play
            // teardown and the delegate's OnPlayFinished are never skipped.
            _lifecycle.Finish(lifecycleId, () => SetPlayEnded(delly));
         }

         // Checked only after Finish, so the lifecycle can be claimed again. The just-listen
         // choice made in Train reopens the same playable in Listen mode, and that play's result
         // becomes the result of this call.
         var advanceTo = _pendingReviewPlayableId;
         _pendingReviewPlayableId = null;
         if (advanceTo != null)
            return await PlayReviewPlayable(delly, advanceTo, instrumentType);

         // Try this: the player chose to attempt what they heard.
         if (_reviewTryItRequested)
         {
            // Both review ids are cleared before the attempt starts, so a later play cannot pick
            // up a stale Try this. Train then applies any speed and voice picks saved for this id.
            _reviewTryItRequested = false;
            var chosen = _reviewTryItPlayableId;
            _reviewPlayableId = null;
            _reviewTryItPlayableId = null;
            if (chosen != null)
               return await PlayPlayable(delly, chosen, instrumentType);
         }

         return finished;
      }

      // ────────────────────────────────────────────────────────
      // Score Preview
      // ────────────────────────────────────────────────────────

      // Whether the preview is currently showing the plain-notation document (vs. the strip).
      private bool DocumentShown => _infiniteScrollUi.DocumentShown;

      /// <summary>
      /// PreviewRefusal also sets the file, so a refusal counts as an open preview even though it
      /// has no score.
      /// </summary>
      public bool IsPreviewing => _previewFile != null;

      // Opens `score` as a preview page of this behaviour and returns whether the preview opened.
      public async UniTask<bool> PreviewScore(Score score, string file, Action confirm = null, Action onDismiss = null, ScorePart selectedPart = null, bool review = false)
      {
         // During a play only the review's own preview (review true) may open, and it keeps the
         // object active while the play runs.
         if (IsPlaying && !review)
         {
            ZContexts.Warning(Log, "[OPEN-SCORE] rejected {file}: a play session is running", file);
            return false;
         }

         // With no part chosen, the first part is previewed; a score without parts is refused.
         var part = selectedPart ?? score.Parts.FirstOrDefault();
         if (part == null)
         {
            ZContexts.Warning(Log, "[OPEN-SCORE] rejected {file}: the score has no parts", file);
            return false;
         }

         EndPreview();
         gameObject.SetActive(true);
         LoadingScreen.Hide();

         // A dismiss action exists only when the caller passed confirm or onDismiss; it runs
         // onDismiss before closing the preview.
         Action dismissUi = confirm == null && onDismiss == null ? null
            : new Action(() =>
            {
               onDismiss?.Invoke();
               EndPreview();
            });
         await _infiniteScrollUi.ShowPreview(score.Title, ShowPreviewPage, TogglePreviewMode, confirm, dismissUi);
         // The band is read one frame after the preview UI is shown. If it still has no value, the
         // strip begins without scaling and a warning is logged.
         await UniTask.Yield();
         var band = _infiniteScrollUi.PreviewBand();
         if (!band.HasValue)
            ZContexts.Warning(
               Log,
               "[OPEN-SCORE] the preview band is not laid out; the strip was not scaled"
            );
         var viewport = _infiniteScroll.BeginPreview(
            new ScoreEngraver(Context, score, EngravingOptions.ForPlay(Context, part.Instrument, null, 0)),
            band
         );
         _previewFile = file;
         _previewScore = score;

         // The measure count of the longest staff of the chosen part, or 0 without staves; it is
         // used only in the log line.
         var maxMeasures = part.Staves.Count == 0 ? 0 : part.Staves.Max(s => s.Measures.Count);
         ZContexts.Information(Log,
            "[OPEN-SCORE] opened {file} → {parts} parts, {measures} measures, viewport={viewport}",
            file, score.Parts.Count, maxMeasures, (int) Math.Round(viewport));
         // Every preview opens on its first page.
         ShowPreviewPage(0);
         return true;
      }

      // Shows the refusal in the preview's own band.
      public async UniTask PreviewRefusal(string name, string reason, Action onDismiss = null)
      {
         // Does nothing during a play. The name is stored as the preview file so that IsPreviewing
         // holds and EndPreview can close the refusal, but no score is stored, so
         // TogglePreviewMode stays inert.
         if (IsPlaying) return;
         EndPreview();
         gameObject.SetActive(true);
         LoadingScreen.Hide();
         _previewFile = name;
         await _infiniteScrollUi.ShowPreview(
            name, ShowPreviewPage, TogglePreviewMode,
            null,
            () => { onDismiss?.Invoke(); EndPreview(); },
            reason
         );
      }

      // Closes the preview exactly as the × button does.
      public void ClosePreview() => EndPreview();

      // Shows one strip page of the preview, clamped to the pages there are.
      private void ShowPreviewPage(int index)
      {
         // In document mode the same page buttons move through the document card instead of the
         // strip.
         if (_previewFile != null && DocumentShown)
         {
            ShowDocumentPage(index);
            return;
         }

         var windows = _infiniteScroll.PreviewWindows;
         if (_previewFile == null || windows.Count == 0)
            return;
         // The index is clamped to the windows there are: with 5 windows, index 7 shows page 5
         // (index 4) and index -1 shows page 1.
         _previewPage = Math.Max(0, Math.Min(windows.Count - 1, index));
         var window = windows[_previewPage];
         var (issued, drawn) = _infiniteScroll.ShowPreviewPage(window);
         var band = _infiniteScrollUi.PreviewBand();
         // Fitting needs a laid-out band; without one the page is still shown and counted, only
         // unfitted.
         var fit = band == null
            ? null
            : _infiniteScroll.FitPreview(band.Value.Item1, band.Value.Item2, window);
         if (fit == null)
            ZContexts.Warning(
               Log,
               "[OPEN-SCORE] page {page}: the preview band is not laid out; the strip was not fitted",
               _previewPage + 1
            );
         else
            ZContexts.Information(Log, "[OPEN-SCORE] page {page} fit {fit}", _previewPage + 1, fit);
         _infiniteScrollUi.SetPreviewPage(_previewPage, windows.Count);
         ZContexts.Information(Log,
            "[OPEN-SCORE] page {page}/{pages} beats {start}–{end} issued={issued} drawn={drawn}",
            _previewPage + 1, windows.Count, window.BeatStart, window.BeatEnd, issued, drawn);
      }

      // Switches between the engraved notes strip and the plain-notation document card.
      private void TogglePreviewMode()
      {
         // Refusal previews have no score, so they have no document view to switch to.
         if (_previewFile == null || _previewScore == null)
            return;
         if (DocumentShown)
         {
            // Going back to the strip re-shows the last strip page, which _previewPage kept while
            // the document was shown.
            _infiniteScrollUi.HideDocument();
            _infiniteScroll.gameObject.SetActive(true);
            ShowPreviewPage(_previewPage);
            return;
         }

         if (_documentStage == null)
            _documentStage = EngravedDocumentStage.Create(_infiniteScroll.MusicContainer.containerPrefab);
         _infiniteScroll.gameObject.SetActive(false);
         // Pages already rendered show at once; a new or cleared stage shows an empty card until
         // RenderDocument adds pages.
         _infiniteScrollUi.ShowDocument(_documentStage.Pages.Select(p => p.Texture));
         ShowDocumentPage(0);
         // A render starts only when the stage has no pages and none is running. EndPreview calls
         // Clear on the stage, so the next preview renders its own score.
         if (_documentStage.Pages.Count == 0 && !_documentRendering)
            RenderDocument(_previewScore).Forget();
      }

      // Renders the document once, showing each page as it is drawn.
      private async UniTaskVoid RenderDocument(Score score)
      {
         // Set before the first await and reset in finally, so a failed render can be started
         // again on the next switch to the document.
         _documentRendering = true;
         try
         {
            await _documentStage.Render(Context, score, (page, count) =>
            {
               LogDocumentPage(page, count);
               // Each page is saved and logged as it is drawn, even while the strip is shown, but
               // the card and its counter are refreshed only in document mode.
               if (!DocumentShown)
                  return;
               _infiniteScrollUi.ShowDocument(_documentStage.Pages.Select(p => p.Texture));
               _infiniteScrollUi.SetPreviewPage(_documentPage, count);
            }
            );
         }
         catch (Exception e)
         {
            ZContexts.Warning(Log, "[OPEN-SCORE] the document could not be drawn: {why}", e.Message);
         }
         finally
         {
            _documentRendering = false;
         }
      }

      // Saves a rendered document page as a PNG and logs it.
      private void LogDocumentPage(EngravedDocumentStage.Page page, int pages)
      {
         // For a preview file "songs/etude.xml" and page index 2, the image goes to
         // persistentDataPath/open-score/etude/doc-page-003-app.png; with no file the folder is
         // named "score".
         var png = Path.Combine(Application.persistentDataPath, "open-score",
            Path.GetFileNameWithoutExtension(_previewFile ?? "score"),
            $"doc-page-{page.Index + 1:000}-app.png");
         EngravedDocumentStage.SavePng(page.Texture, png);
         ZContexts.Information(Log,
            "[OPEN-SCORE] document page {page}/{pages} issued={issued} drawn={drawn} png={png}",
            page.Index + 1, pages, page.Issued, page.Drawn, png);
      }

      // Shows one page of the document and scrolls to it.
      private void ShowDocumentPage(int index)
      {
         // The counter shows the larger of the rendered count and the stage's PageCount, while the
         // index is clamped to rendered pages. With 2 of 6 pages drawn, asking for page 5 shows
         // index 1, counted as "2/6".
         var rendered = _documentStage?.Pages.Count ?? 0;
         var pages = Math.Max(rendered, _documentStage?.PageCount ?? 0);
         if (rendered == 0)
            return;
         _documentPage = Math.Max(0, Math.Min(rendered - 1, index));
         _infiniteScrollUi.ScrollDocumentTo(_documentPage);
         _infiniteScrollUi.SetPreviewPage(_documentPage, pages);
         ZContexts.Information(Log, "[OPEN-SCORE] document shows page {page}/{pages}", _documentPage + 1, pages);
      }

      // Presses the named flip button on the preview band exactly as a click on it.
      // Returns the position sentence and null when the input happened, or null and the
      // refusal when there was nothing to press.
      public (string position, string refusal) PressPreviewPager(PageChoices to)
      {
         // The position is read after the press, so it reports the page the click led to, such as
         // "3/8" on the strip or "document 2/5" on the card.
         if (_previewFile == null)
            return (null, "no score preview is open");
         if (!_infiniteScrollUi.PressPagerButton(to))
            return (
               null,
               "the " + to.ToString().ToLowerInvariant() + " button is not on screen and enabled"
            );
         return DocumentShown
            ? ($"document {_documentPage + 1}/{_documentStage?.Pages.Count ?? 0}", null)
            : ($"{_previewPage + 1}/{_infiniteScroll.PreviewWindows.Count}", null);
      }

      // Closes the preview and releases everything it opened. Idempotent.
      private void EndPreview()
      {
         // Returns early when no preview is open, so it is safe to call from every start, end and
         // dismiss path.
         if (_previewFile == null) return;
         _previewFile = null;
         _previewScore = null;
         _documentPage = 0;
         if (_documentStage != null) _documentStage.Clear();
         _infiniteScrollUi.HidePreview();
         _infiniteScroll.EndPreview();
         // While a play runs (the review's own preview), the object stays active for the play.
         if (!IsPlaying) gameObject.SetActive(false);
      }

      // Lets go of the finished phase's grader and stream before the next phase starts: over a
      // session they would pile up on the one instrument.
      private void ReleaseGrader()
      {
         // Nothing to release before the first phase of a play or after an earlier release.
         if (_grader == null && _recording == null) return;
         ZContexts.Information(Log,
            "[PLAY] releasing the finished trainer's grader and its stream ({device})", _recording?.DeviceName ?? "no device");
         // Handlers are detached before disposal, so the released grader and stream no longer
         // drive the key lights.
         if ( _grader != null ) _grader.OnGuideChanged -= OnKeyGuide;
         if ( _recording != null ) _recording.OnNotePressed -= OnKeyLightInput;
         KeyLights?.Clear();
         _grader?.EndSessionNow();
         _grader?.Dispose();
         _grader = null;
         // The grade display is cleared with the grader, so no grade from the finished phase stays
         // on screen.
         _infiniteScrollUi.UpdateGrade(null);
         _recording?.Dispose();
         _recording = null;
      }

      // The device's own key-light path.
      private static KeyLightOutput KeyLights => Singleton.AudioVideo.Midi.KeyLights;

      // Sends the grader's key guide to the instrument's key lights.
      private static void OnKeyGuide(KeyGuide guide) => KeyLights?.Show(guide);
      
      // Tells the key lights which note was just played on the instrument.
      private static void OnKeyLightInput(object sender, PlayedNote note)
      {
         // Played notes without a pitch are not sent to the key lights.
         if (note.Pitch != null)
            KeyLights?.OnInputPressed(note.Pitch.ToSemitoneNumber());
      }

      /// <summary>
      /// The lifecycle's Finish callback: closes the preview and keyboard, releases the grader and
      /// stream, clears the session and trainer, hides everything, and only then tells the delegate
      /// the play finished.
      /// </summary>
      private void SetPlayEnded(IPlayBehaviourDelegate delly)
      {
         ZContexts.Information(Log, "[PLAY] play ended; hiding...");
         EndPreview();
         _appFlow.VirtualKeyboard.Close();
         ReleaseGrader();
         _trainingSession = null;
         CurrentTrainer = null;
         gameObject.SetActive(false);
         LoadingScreen.Hide();
         delly?.OnPlayFinished();
      }

      // Opens instrument selection when `inst` is no device or not of `instrumentType`'s category.
      private async UniTask<IRecordingInputDevice> EnsureInstrument(bool allowVirtual, InstrumentType instrumentType, IRecordingInputDevice inst, Action onJustListen = null)
      {
         // A virtual device kept from an earlier phase is dropped when the new phase does not
         // admit one.
         if (inst is VirtualMidiInputDevice && !allowVirtual)
         {
            ZContexts.Warning(Log, "[INSTRUMENT] had a virtual device, no longer allowed");
            inst = null;
         }

         // A device of another category, or no device at all, leads to the selection prompt.
         if (inst?.InstrumentCategory != InstrumentTypes.ToInstrumentCategory(instrumentType))
         {
            inst = null;
         }

         if (inst != null)
            return inst;

         LoadingScreen.SetLoadingText();
         // The prompt may return null; Train treats null as a cancel, or as the just-listen choice
         // when onJustListen was called.
         return await _appFlow.SelectInstrument( allowVirtual, instrumentType, onJustListen );
      }

      /// <summary>
      /// Runs trainers one after another, each as one graded phase on a chosen instrument. It
      /// returns true only when the session has no next trainer or the trainer has no grading
      /// options; a quit, a cancelled instrument choice or an exception returns false, after
      /// exceptions show a toast.
      /// </summary>
      private async UniTask<bool> Train(IPlayBehaviourDelegate delly, TrainingSession trainingSession, long lifecycleId, IRecordingInputDevice inst = null)
      {
         _trainingSession = trainingSession;
         gameObject.SetActive(true);
         var    finished = false;
         
         LoadingScreen.SetLoadingText("Next...");
         
         
         IPlayableTrainer last = null;
         UserScoreSession  scoreSession = null;
         try
         {
            while (_lifecycle.CanContinue(lifecycleId))
            {

               // Passing the last trainer lets the session choose what follows it; null asks for
               // the first.
               var train = await trainingSession.GetNextScoreTrainer(last);
               if (!_lifecycle.CanContinue(lifecycleId)) break;

               if ( train == null )
               {
                  finished = true;
                  break;
               }
                  
               CurrentTrainer = train;
               
               ZContexts.Information(Log, "[TRAIN] next trainer: {trainer}", CurrentTrainer );

               LoadingScreen.SetLoadingText("Next...");
               var opts = await CurrentTrainer.GetNextGradingOptions(null);
               if (!_lifecycle.CanContinue(lifecycleId)) break;

               if ( opts == null )
               {
                  finished = true;
                  break;
               }

               // After a review's Try this, the speed and voices the learner picked while
               // listening apply to this very playable.
               if ( _reviewOptionPlayableId == opts.PlayableId && _reviewVoices != null )
               {
                  opts.Speed = _reviewSpeed;
                  opts.Voices = _reviewVoices.ToList();
                  _reviewVoices = null;
                  _reviewOptionPlayableId = null;
               }
               var justListen    = false;
               // Whether the on-screen keyboard may be used is decided per trainer and per skill
               // in the options.
               var allowVirtual  = train.ScorePart.AdmitsVirtualKeyboard(opts.Skill);
               // The device chosen earlier is passed back in, so the learner is asked again only
               // when the next phase needs a different kind of instrument.
               inst = await EnsureInstrument(allowVirtual, trainingSession.UserState.InstrumentType, inst, onJustListen: () => justListen = true );
               if (!_lifecycle.CanContinue(lifecycleId)) break;

               if ( inst == null )
               {
                  // Without the just-listen choice, a missing instrument ends training with
                  // finished false.
                  if (!justListen) break;
                  // The player asked to just listen: reopen this playable in Listen
                  // mode once this play ends.
                  _pendingReviewPlayableId = opts.PlayableId;
                  break;
               }
                  
               delly?.OnBeginningToPlay(CurrentTrainer);
               
               _loadingHandle = LoadingScreen.SetLoadingText("Saving...");
               scoreSession = await  CurrentTrainer.UserState.BeginScore( CurrentTrainer.ScorePart, CurrentTrainer.GradeOpts);
               if (!_lifecycle.CanContinue(lifecycleId)) break;

               // The previous phase's grader and stream are released only now, after the new score
               // session began, and just before their replacements are built.
               ReleaseGrader();
               // Alongside a physical instrument whose part admits the virtual keyboard, an
               // on-screen keyboard device feeds the same recording; when the chosen device is
               // itself virtual, none is added.
               var virt      = allowVirtual && !(inst is VirtualMidiInputDevice)
                  ? new UnityVirtualMidiInputDevice( Tune )
                  : null;
               
               _recording = new MidiDeviceRecording( Context, inst, virt);
               _grader = new Grader(Context, CurrentTrainer, _recording, Visualization, scoreSession,
                  session => delly?.CaptureAttemptCtaOutcome(session));
               // The lesson's key lights: the grader says what to press on the connected
               // instrument.
               _grader.OnGuideChanged += OnKeyGuide;
               // The instrument reports which note was struck, so its lit key goes out.
               _recording.OnNotePressed += OnKeyLightInput;

               LoadingScreen.Hide();
               // Grading of this phase finishes here, or ends early when QuitGame ends the grader.
               await _grader.GradeSession(opts);
               
               if ( Tune.Me.CurrentUser != null )
                  Tune.Me.CurrentUser.Flags |= TuneUserFlag.PlayedSong;
               
               // Remembered so the next GetNextScoreTrainer call can choose what follows this
               // trainer.
               last = CurrentTrainer;
               
            }
         }
         catch (Exception e)
         {
            ZContexts.Error(Log, e, "[PLAY] training ended due to exception");
            _appFlow.Toasts.ShowError("Train", e.Message);
         }
         
         ZContexts.Information(Log, "[PLAY] training ended" );
         return finished;
      }

      // Selects, by measure id, the measures the Listen playback plays next.
      public (string position, string refusal) ListenMeasures(long firstId, long lastId)
      {
         // Measures are looked up on the first staff of the part under review; without a Listen
         // playback on screen the request is refused.
         List<Measure> measures;
         if (_reviewPart == null)
            measures = null;
         else
            measures = _reviewPart.Staves.FirstOrDefault()?.Measures;
         if (measures == null)
            return (null, "no Listen playback is on screen");
         var first = measures.FirstOrDefault(m => m.Id == firstId);
         var last = measures.FirstOrDefault(m => m.Id == lastId);
         if (first == null || last == null)
            return (null, $"the score has no measure id {(first == null ? firstId : lastId)}");
         // The end is the last measure's end beat: a first measure at beat 8 and a last at beat 16
         // lasting 4 beats select beats 8 to 20. The review loop applies the selection on its next
         // frame that is not paused.
         _reviewMeasureBeats = (first.BeatNumber, last.BeatNumber + last.BeatDuration);
         return ($"measure ids {firstId}-{lastId} at beats {first.BeatNumber}-{last.BeatNumber + last.BeatDuration}",
            null);
      }

      // Presses the Listen playback's Grade button.
      public (string stage, string refusal) PerformGradeScript() =>
         _infiniteScroll.PerformGradeScript();

      // Plays the learned passage back through the prompt synth at a chosen speed and with the
      // chosen voices, showing and lighting the keys it sounds; a page or selected measures may
      // loop, and Try this hands over to an attempt.
      private async UniTask<bool> ReviewTrain(IPlayBehaviourDelegate delly, TrainingSession trainingSession, long lifecycleId)
      {
         // Only the session's first trainer and its first grading options are played back.
         var trainer = await trainingSession.GetNextScoreTrainer(null);
         if (!_lifecycle.CanContinue(lifecycleId) || trainer == null) return false;
         var opts = await trainer.GetNextGradingOptions(null);
         if (!_lifecycle.CanContinue(lifecycleId) || opts == null) return false;

         _reviewPlayableId = opts.PlayableId;
         // A new listen starts without earlier picks.
         _reviewVoices = null;
         _reviewOptionPlayableId = null;

         var part = trainer.ScorePart;
         // Try this attempts the same score part in its attempt-after-review form.
         _reviewTryItPlayableId = PlayableIdentifier
            .ForAttemptAfterReview(part.ScoreId, part.Id)
            .ToString();

         // When no review session begins, this returns before the try, so FinishReviewSession is
         // not called for it.
         if (await Tune.Me.PlaySessions.BeginReviewSession(trainingSession.UserState.InstrumentType) == null)
            return false;

         var heardSeconds = 0d;
         // Replaced by each seek, so cancelling it stops only notes started before that seek.
         var soundCancel = new CancellationTokenSource();
         try
         {
            delly?.OnBeginningToPlay(trainer);
            // review is true because IsPlaying already holds for this play.
            if (!await PreviewScore(part.Score, "listen", confirm: null, onDismiss: null,
                                    selectedPart: part, review: true))
               return false;
            _reviewMeasureBeats = null;
            _reviewPart = part;
            _reviewTryItRequested = false;
            // A speed of 0 or less in the options means normal speed, 100 percent.
            var speedPercent = opts.Speed > 0 ? opts.Speed : 100;
            var appliedSpeed = speedPercent;
            var selectedVoices = opts.Voices;
            var settingsChanged = false;
            var selectedMeasures = false;
            // The settings callback maps hand 2 to the bass voices, 1 to the melody voices and
            // anything else to all voices. It also stores the picks for a Try this attempt and
            // flags the loop to rebuild.
            _infiniteScrollUi.ShowReview(() => _reviewTryItRequested = true, speedPercent,
                part.MelodyVoices.Count > 0, part.BassVoices.Count > 0, (speed, hand) =>
                {
                   speedPercent = speed;
                   selectedVoices = hand switch
                   {
                      2 => part.BassVoices,
                      1 => part.MelodyVoices,
                      _ => part.AllVoices,
                   };
                   _reviewSpeed = speed;
                   _reviewVoices = selectedVoices.ToList();
                   _reviewOptionPlayableId = opts.PlayableId;
                   settingsChanged = true;
                });
            TuneAnalytics.Emit<ReviewParams>("review_start", new ReviewParams { ContentId = opts.PlayableId });
            LoadingScreen.Hide();

            // The score's played window, in its own beats.
            var startBeat = 0L;
            var endBeat   = part.BeatDuration;
            if (endBeat <= startBeat) return false;
            // Score time of the window's start. TimeOfBeat and CurrentTime convert between
            // playback seconds at the chosen speed and score time: at 50 percent, a beat 10 score
            // seconds after the start is heard at 20 seconds, and position 20 maps back to
            // startTime plus 10.
            var startTime = 0m;
            (Note note, double time)[] notes = null;
            var position = 0d;
            var nextNote = 0;
            var listenEpoch = 0L;

            // Seconds from the window's start to `beat` at the chosen speed.
            double TimeOfBeat(long beat) =>
               (double) (BeatToTime.GetTimeOfBeatNumber(part, beat) - startTime) / (speedPercent / 100d);

            // A note is heard when it has a pitch, is no rest and starts inside the window [start,
            // end); an empty voice list means every voice.
            bool IsHeard(Note n) =>
               n.Pitch != null && !n.Flags.HasFlag(NoteFlag.Rest) &&
               n.BeatNumber >= startBeat && n.BeatNumber < endBeat &&
               (selectedVoices.Count == 0 || selectedVoices.Contains(n.MarkVoice));

            // The heard notes of the window, in playing order.
            (Note note, double time)[] CollectNotes() =>
               part.Staves
                  .SelectMany(s => s.Measures)
                  .SelectMany(m => m.Marks)
                  .SelectMany(m => m.Notes)
                  .Where(IsHeard)
                  .Select(n => (note: n, time: TimeOfBeat(n.BeatNumber)))
                  .OrderBy(n => n.time)
                  .ToArray();

            // Tells the virtual keyboard the pitch range of the whole current note list.
            void ShowNotesRange() =>
               _appFlow.VirtualKeyboard.ShowPieceRange("review", notes.Select(n => n.note.Pitch).ToArray());

            decimal CurrentTime() => startTime + (decimal) position * speedPercent / 100m;

            // Silences what sounds and moves playback to `beat`.
            void SeekTo(long beat)
            {
               soundCancel.Cancel();
               Singleton.AudioVideo.Prompt?.ReleaseAll();
               _appFlow.VirtualKeyboard.ClearHintNotes();
               // Guides sent after the seek carry a fresh epoch, and the key lights are cleared.
               listenEpoch = KeyGuide.NextEpoch();
               KeyLights?.Clear();
               soundCancel.Dispose();
               soundCancel = new CancellationTokenSource();
               position = TimeOfBeat(beat);
               // With no note at or after the new position, nextNote points past the end, so
               // nothing sounds until a loop or the end of the window.
               nextNote = Array.FindIndex(notes, n => n.time >= position);
               if (nextNote < 0)
                  nextNote = notes.Length;
            }

            // The presentation and the note list are rebuilt together again whenever a setting
            // changes.
            _infiniteScroll.BeginReviewPresentation(part, selectedVoices, startBeat, endBeat);
            startTime = BeatToTime.GetTimeOfBeatNumber(part, startBeat);
            notes = CollectNotes();
            ShowNotesRange();
            var duration = TimeOfBeat(endBeat);
            ZContexts.Information(Log,
               "[REVIEW] listening to {id}: beats {start}–{end}, {notes} notes, {seconds}s",
               opts.PlayableId, startBeat, endBeat, notes.Length, Math.Round(duration, 1));
            nextNote = 0;
            position = 0d;
            // Tracks the window list itself, so a rebuilt list re-shows its page even when the
            // page index stays the same.
            IReadOnlyList<StripWindow> pagedWindows = null;
            listenEpoch = KeyGuide.NextEpoch();
            var lightsPaused = false;

            // Runs once per frame until a quit or Try this, or until the position passes the
            // window's end.
            while (_lifecycle.CanContinue(lifecycleId) && !_reviewTryItRequested)
            {
               await UniTask.Yield();
               _infiniteScroll.DrawReview(CurrentTime(), speedPercent);
               var windows = _infiniteScroll.PreviewWindows;
               // A negative page means no window holds the current beat, and the whole played
               // window then counts as the page.
               var paged = StripPager.PageOf(windows, BeatToTime.GetBeatAtTime(part, CurrentTime()));
               if (paged >= 0 && (paged != _previewPage || !ReferenceEquals(windows, pagedWindows)))
                  ShowPreviewPage(paged);
               pagedWindows = windows;
               var pageStart = paged < 0 ? startBeat : Math.Max(startBeat, windows[paged].BeatStart);
               var pageEnd   = paged < 0 ? endBeat : windows[paged].BeatEnd;

               // While paused the strip is still drawn and paged, but the position does not move,
               // and the key lights are cleared once when the pause begins.
               if (PauseSources.IsPaused(_appFlow.PauseState))
               {
                  if (!lightsPaused) KeyLights?.Clear();
                  lightsPaused = true;
                  continue;
               }

               lightsPaused = false;
               // A measure selection is taken once, clamped to beat 0 and to the part's length,
               // and playback jumps to its start rather than to the page start.
               if (_reviewMeasureBeats.HasValue)
               {
                  var measureBeats = _reviewMeasureBeats.Value;
                  _reviewMeasureBeats = null;
                  selectedMeasures = true;
                  startBeat = Math.Max(0L, measureBeats.first);
                  endBeat = Math.Min(part.BeatDuration, measureBeats.last);
                  startTime = BeatToTime.GetTimeOfBeatNumber(part, startBeat);
                  pageStart = startBeat;
                  settingsChanged = true;
               }
               // Any change rebuilds the notes, keyboard range and strip, then restarts from the
               // start of the current page or selection, so a tempo change while on page 3 replays
               // page 3 from its first beat.
               if (settingsChanged)
               {
                  notes = CollectNotes();
                  ShowNotesRange();
                  _infiniteScroll.BeginReviewPresentation(part, selectedVoices, startBeat, endBeat);
                  duration = TimeOfBeat(endBeat);
                  SeekTo(pageStart);
                  if (speedPercent != appliedSpeed)
                  {
                     ZContexts.Information(Log, "[REVIEW] tempo changed from {before}% to {after}%",
                        appliedSpeed, speedPercent);
                     appliedSpeed = speedPercent;
                  }
                  settingsChanged = false;
               }

               // Unscaled time, clamped to between 0 and 0.25 s, so a long frame hitch moves
               // playback on by at most a quarter second.
               var elapsed = Math.Min(0.25, (double) Math.Max(0f, UnityEngine.Time.unscaledDeltaTime));
               position += elapsed;
               // Counts real listening seconds at any speed, without paused frames.
               heardSeconds += elapsed;

               // With looping on, reaching the end of the page (or of the window, if sooner) jumps
               // back to the page or selection start; continue skips the end check.
               if (_infiniteScrollUi.LoopReviewChunk && position >= Math.Min(duration, TimeOfBeat(pageEnd)))
               {
                  SeekTo(pageStart);
                  if (selectedMeasures)
                  {
                     ZContexts.Information(Log, "[REVIEW] looped selected measures to beat {beat}", pageStart);
                     continue;
                  }
                  ZContexts.Information(Log, "[REVIEW] looped to beat {beat}", pageStart);
                  continue;
               }

               // Sounds every chord whose onset has been reached.
               while (nextNote < notes.Length && notes[nextNote].time <= position)
               {
                  // Notes with the same computed time form one chord: two notes at 1.5 s and one
                  // at 2.0 s, with the position at 2.1 s, sound as two chords in this frame.
                  var onset = notes[nextNote].time;
                  var chord = new List<Note>();
                  while (nextNote < notes.Length && notes[nextNote].time <= position && notes[nextNote].time == onset)
                     chord.Add(notes[nextNote++].note);
                  if (chord.Count == 0)
                     break;

                  var beat = chord[0].BeatNumber;
                  // The tempo at the chord's beat is handed to the synth along with the notes.
                  var tempo = BeatToTime.GetTempoAtBeatNumber(part, beat);
                  var prompt = Singleton.AudioVideo.Prompt;
                  if (prompt != null)
                     prompt.PlayNotesParallel(tempo, soundCancel.Token, chord.ToArray()).Forget();
                  var pitches = chord.Select(n => n.Pitch).ToArray();
                  _appFlow.VirtualKeyboard.ShowUpcomingRange("review", pitches);
                  _appFlow.VirtualKeyboard.ShowHintNotes(part.GetKeySignature(beat), pitches);
                  // Pitches outside MIDI range 0 to 127 are dropped before they are cast to key
                  // numbers.
                  KeyLights?.Show(new KeyGuide(listenEpoch, chord
                     .Select(n => n.Pitch.ToSemitoneNumber())
                     .Where(p => p >= 0 && p <= 127)
                     .Select(p => new GuideKey((byte) p, KeyHand.Unknown, 0, beat, false))));
               }

               if (position >= duration)
                  break;
            }

            // After playback the part is cleared, so ListenMeasures refuses during the end screen.
            _reviewPart = null;
            // The end screen shows how long the player listened.
            if (_lifecycle.CanContinue(lifecycleId) && !_reviewTryItRequested)
            {
               _infiniteScrollUi.ShowReviewComplete(heardSeconds / 60d);
               ZContexts.Information(Log,
                  "[REVIEW] end screen at {speed}% after {seconds}s heard",
                  speedPercent, Math.Round(heardSeconds, 1));
               await UniTask.WaitUntil(() =>
                  !_lifecycle.CanContinue(lifecycleId) || _reviewTryItRequested);
            }
            return true;
         }
         finally
         {
            // Cleared on every exit path, so no sound, hint or key light outlives the review.
            _reviewPart = null;
            _reviewMeasureBeats = null;
            soundCancel.Cancel();
            Lib.TuneUnity.Singleton.AudioVideo.Prompt?.ReleaseAll();
            soundCancel.Dispose();
            _appFlow.VirtualKeyboard.ClearHintNotes();
            _appFlow.VirtualKeyboard.ClearPieceRange();
            KeyLights?.Clear();
            // Picks survive only when Try this was requested, so the attempt that follows can
            // apply them.
            if (!_reviewTryItRequested)
            {
               _reviewVoices = null;
               _reviewOptionPlayableId = null;
            }
            // Whatever was heard counts: stopping early still recorded time in review.
            await Tune.Me.PlaySessions.FinishReviewSession(heardSeconds);
            // Sent on every exit after the session began, with an empty content id when none was
            // set.
            TuneAnalytics.Emit<ReviewParams>("review_complete", new ReviewParams
            {
               ContentId = _reviewPlayableId ?? "",
               Minutes = heardSeconds / 60d,
            });
         }
      }
   }
}
