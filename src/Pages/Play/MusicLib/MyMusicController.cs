/*
 * Lists the user's own scores, plays a score when it is tapped, and deletes the tapped score after
 * a second confirming tap. The constructor wires the upload button, the score list and the status
 * and plans elements, then starts the first load without awaiting it. LoadMyScores fills
 * _myScores, and RenderData pushes that list into the list controller. Selecting a score arms it
 * for deletion and starts playback through the delegate. UploadMusicController calls LoadMyScores
 * and ShowStatus on this controller after a save.
 */
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Lib.UI;
using System;
using System.Collections.Generic;
using Pages.Account.UserSettings.Lists;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using IZ.Core.Api;
using IZ.Core.Contexts;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play.MusicLib
{
    public class MyMusicController : TuneUiController
    {
        private readonly ScoreListController _listController;
        private readonly Label _status;
        private readonly Button _delete;
        private readonly Button _plans;
        /// <summary>
        /// Starts empty so RenderData can run before the first load finishes.
        /// </summary>
        private List<Score> _myScores = new();
        private IPlayBehaviourDelegate _delly;
        /// <summary>
        /// The score last tapped, which the delete button acts on; the button shows only while this
        /// is set.
        /// </summary>
        private Score _armed;
        /// <summary>
        /// Id of the score whose deletion waits for a second tap; a different or null value means
        /// the next tap only asks for confirmation.
        /// </summary>
        private string _confirmDelete;

        public MyMusicController(IPlayBehaviourDelegate delly, VisualElement root) : base(delly.Context, root)
        {
            _delly = delly;

            AddController(new UploadMusicController(this, Q<Button>("uploadStartBtn")));

            _listController = AddController(new ScoreListController(
                Context,
                Q<ListView>("scoreList"),
                OnSelectedScore));

            _status = Q<Label>("musicStatus");
            _delete = Q<Button>("deleteScoreBtn");
            _plans = Q<Button>("plansBtn");
            // All three start hidden; RenderData and ShowStatus reveal them.
            VisualElements.SetDisplayVisible(_delete, false);
            VisualElements.SetDisplayVisible(_plans, false);
            VisualElements.SetDisplayVisible(_status, false);
            AddButtonCallback(_delete, OnDelete);
            AddButtonCallback(_plans, () => Navigator.OpenDeepLink(TuneDeepLink.FromPath(Context, "about/subscriptions")));
            // Not awaited, so the page shows an empty list until the load completes.
            LoadMyScores().Forget();
        }

        public async UniTask LoadMyScores()
        {
            try
            {
                List<Score> mine = await IZ.Core.Contexts.ZContexts
                    .BeginRequest<SongsQuery>(Context)
                    .MyScores(null)
                    .Execute();
                _myScores = mine;
            }
            catch (Exception ex)
            {
                Log.Warning("[MY-MUSIC] could not load my scores: {why}", ex.Message);
                ShowStatus(ex.Message, plans: false);
            }
            // Runs after success and failure alike; after a failure the earlier _myScores is shown
            // again.
            RenderData();
        }

        /// <summary>
        /// Shows the status line, hidden while it is empty, and the plans
        /// button when asked for.
        /// </summary>
        public void ShowStatus(string message, bool plans)
        {
            // A null message becomes empty, which also hides the status line.
            _status.text = message ?? "";
            VisualElements.SetDisplayVisible(_status, !string.IsNullOrEmpty(_status.text));
            VisualElements.SetDisplayVisible(_plans, plans);
        }

        public override void RenderData()
        {
            _listController.Items = _myScores;
            _listController.RenderData();
            VisualElements.SetDisplayVisible(_delete, _armed != null);
        }

        private void OnSelectedScore(Score score)
        {
            // The tapped row is not left highlighted; the armed score is held in _armed instead.
            _listController.Root.ClearSelection();
            _armed = score;
            // Choosing a score drops any pending confirmation, so a confirmation never carries
            // over to another score.
            _confirmDelete = null;
            _delete.text = "Delete";
            RenderData();
            // A TuneScreen delegate plays the score by its id; any other delegate goes through
            // PlayScore, which always uses the piano.
            switch (_delly)
            {
                case TuneScreen screen:
                    screen.PlayPlayableId(score.Id).Forget();
                    break;
                default:
                    PlayScore(score).Forget();
                    break;
            }
        }

        private async UniTask PlayScore(Score score)
        {
            await Tune.AppFlow.Play.PlayScore(_delly, score, Veldetro.Core.Songs.InstrumentType.Piano);
        }

        private void OnDelete()
        {
            if (_armed == null) return;
            // Deleting takes two taps. Example: tap score A, then tap delete: _confirmDelete is
            // null, so it becomes A's id and the button reads "Delete now". Tap delete again: the
            // ids match, so the confirmation clears and the removal starts.
            if (_confirmDelete != _armed.Id)
            {
                _confirmDelete = _armed.Id;
                _delete.text = "Delete now";
                ShowStatus($"Tap delete again to remove {_armed.Title}", plans: false);
                return;
            }
            // The id is copied because RemoveScore clears _armed after its await.
            string id = _armed.Id;
            _confirmDelete = null;
            RemoveScore(id).Forget();
        }

        private async UniTask RemoveScore(string scoreId)
        {
            try
            {
                await IZ.Core.Contexts.ZContexts.BeginRequest<SongsMutation>(Context)
                    .ScoreDelete(scoreId)
                    .Execute();
                // Success disarms and reloads; the RenderData inside LoadMyScores then hides the
                // delete button.
                _armed = null;
                _delete.text = "Delete";
                ShowStatus("", plans: false);
                await LoadMyScores();
            }
            catch (Exception ex)
            {
                // On failure _armed stays set while _confirmDelete is already null, so the next
                // tap asks for confirmation again.
                ShowStatus(ex.Message, plans: false);
                Tune.AppFlow.Toasts.ShowError("My music", ex.Message);
            }
        }
    }
}
