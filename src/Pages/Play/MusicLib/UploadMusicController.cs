/*
 * Takes a score file chosen by the user, checks it locally, shows a preview, and uploads it only
 * when the preview is confirmed. The file comes either from the launch arguments or from the
 * native file dialog, whose completion arrives through OnOpenedFile; both paths end in
 * StagePicked. StagePicked keeps the bytes, name, title and part count in the pending fields,
 * which ConfirmPicked and SendBody read and ClearPending resets. After a successful upload it
 * reloads the owning MyMusicController's list and clears that controller's status line.
 */
using Crosstales.FB;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Lib.Behaviours;
using System;
using System.IO;
using System.Linq;
using Veldetro.Client;
using Veldetro.Core.Songs;
using Veldetro.Midi.Songs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Pages.Play.MusicLib
{
    public class UploadMusicController : TuneUiController
    {
        private readonly MyMusicController _myMusicController;
        private byte[] _pendingBytes;
        private string _pendingName;
        private string _pendingTitle;
        private int _pendingParts;
        private bool _sending;

        public UploadMusicController(
            MyMusicController context,
            Button root) : base(context.Context, root)
        {
            _myMusicController = context;
            AddButtonCallback(root, OnSelectedStart);
            // The button is disabled where the dialog cannot open a file.
            root.SetEnabled(FileBrowser.Instance.canOpenFile);
            // The listener stays on the shared file browser until Dispose removes it.
            FileBrowser.Instance.OnOpenFilesCompleted.AddListener(OnOpenedFile);
        }

        private void OnSelectedStart()
        {
            // A launch pick replaces the dialog for this tap.
            if (PickFromLaunch()) return;

            string[] filter = { "xml", "musicxml", "mxl", "mid", "midi" };
            FileBrowser.Instance.OpenSingleFileAsync("Open sheet music", "", "", filter);
        }

        /// <summary>
        /// A launch that carries a score to pick skips the file dialog and goes
        /// straight to the preview.
        /// </summary>
        private bool PickFromLaunch()
        {
            var arguments = TuneUnityApp.GetPickArguments();
            // Returns false only when the "-pickScore" argument is absent. Once that argument is
            // present, the dialog is skipped even when the pick is rejected and nothing is staged.
            if (Veldetro.Core.Sitemap.OpenScoreLaunch.FindArgument(arguments, "-pickScore") == null)
                return false;
            var launch = Veldetro.Core.Sitemap.OpenScoreLaunch.ParsePick(arguments, out var why);
            if (launch == null)
            {
                Log.Warning("[MY-MUSIC] pick rejected: {why}", why);
                return true;
            }
            string name = Path.GetFileName(launch.Path);
            Log.Information("[MY-MUSIC] picked {file} from the launch", name);
            // The bytes are read from disk here, before StagePicked runs the import check.
            StagePicked(name, File.ReadAllBytes(launch.Path)).Forget();
            return true;
        }

        private void OnOpenedFile(bool selected, string singleName, string multiName)
        {
            if (!selected) return;
            // An empty singleName falls back to the browser's current single file.
            string path = string.IsNullOrEmpty(singleName)
                ? FileBrowser.Instance.CurrentOpenSingleFile
                : singleName;
            // Files with a .syx extension are ignored without any message.
            if (string.Equals(Path.GetExtension(path), ".syx", StringComparison.OrdinalIgnoreCase))
                return;
            byte[] bytesPicked = FileBrowser.Instance.CurrentOpenSingleFileData;
            // When the browser hands back no bytes, the file is read from disk if the path exists.
            // An empty array whose file cannot be read is passed on unchanged.
            if (bytesPicked == null || bytesPicked.Length == 0)
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    bytesPicked = File.ReadAllBytes(path);
            }
            // Preview and validate before the network is ever involved.
            if (bytesPicked == null) return;
            StagePicked(Path.GetFileName(path), bytesPicked).Forget();
        }

        private void OnWebPicked(string name, byte[] bytes) => StagePicked(name, bytes).Forget();

        private void OnWebOversized(string name)
        {
            Tune.AppFlow.Play.PreviewRefusal(name,
                "that file is larger than the limit",
                ClearPending).Forget();
        }

        public override void RenderData()
        {
        }

        /// <summary>
        /// Checks the bytes and shows the preview whose button saves them.
        /// Nothing is sent here.
        /// </summary>
        private async UniTask StagePicked(string name, byte[] bytes)
        {
            // Called before every import check.
            MidiLocalImport.Register();
            var check = await LocalScoreImport.FromBytes(Context, bytes, name);
            // A failed check, or one that returns no score, shows the refusal and clears anything
            // pending; nothing from this file is stored.
            if (!check.Ok || check.Score == null)
            {
                await Tune.AppFlow.Play.PreviewRefusal(name, check.Refusal ?? "that file could not be read", ClearPending);
                return;
            }
            _pendingName = name;
            _pendingBytes = bytes;
            // An untitled score takes its file name as its title.
            _pendingTitle = string.IsNullOrWhiteSpace(check.Score.Title) ? name : check.Score.Title;
            _pendingParts = check.Score.Parts.Count;
            bool kept = await Tune.AppFlow.Play.PreviewScore(check.Score, name,
                ConfirmPicked,
                ClearPending);
            // A preview closed without confirming drops the pending file.
            if (!kept) ClearPending();
        }

        private void ClearPending()
        {
            _pendingBytes = null;
            _pendingName = null;
            _pendingTitle = null;
            _pendingParts = 0;
        }

        private void ConfirmPicked()
        {
            // _sending stops a second confirm from starting another upload while one is still in
            // flight.
            if (_sending || _pendingBytes == null) return;
            // The post is a network round trip, which the loading screen covers.
            Tune.AppFlow.LoadingScreen.RunLoadingTask("Saving...", SendBody).Forget();
        }

        private async UniTask SendBody()
        {
            if (_pendingBytes == null || _pendingName == null) return;
            _sending = true;
            // Only a successful upload clears the pending file and closes the preview. On failure
            // both remain, so confirming again resends the same bytes.
            var bytes = _pendingBytes;
            var name = _pendingName;
            var title = string.IsNullOrWhiteSpace(_pendingTitle) ? name : _pendingTitle;
            try
            {
                await ScoreUploads.UploadNewAsync(Context, title, name, bytes, ScoreUploads.ContentTypeFor(name), _pendingParts);
                ClearPending();
                Tune.AppFlow.Play.ClosePreview();
                await _myMusicController.LoadMyScores();
                _myMusicController.ShowStatus("", plans: false);
            }
            catch (Exception ex)
            {
                ShowSaveError(ex);
            }
            finally
            {
                // Reset on success and failure alike, so a failed upload can be confirmed again.
                _sending = false;
            }
        }

        private void ShowSaveError(Exception ex)
        {
            string message = ex.Message;
            // The plans button is offered only when the message contains the server's subscription
            // sentence, SongsMutation.SubscriberRequired, matched ordinally. Any other wording shows
            // the message alone.
            bool plans = message.IndexOf(SongsMutation.SubscriberRequired, StringComparison.Ordinal) >= 0;
            // The message goes to both the status line and an error toast.
            _myMusicController.ShowStatus(message, plans);
            Tune.AppFlow.Toasts.ShowError("My music", message);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Without this, the shared FileBrowser instance would keep calling OnOpenedFile on
            // this disposed controller.
            FileBrowser.Instance.OnOpenFilesCompleted.RemoveListener(OnOpenedFile);
        }
    }
}
