/*
 * Keeps the signed-in account's music display choice, showing a new choice at once and writing it
 * to the server in the background. Both the acknowledged value and any unsaved choice are cached
 * in local preferences, tagged with the account. Sync reloads that cache when the user changes.
 * Choose queues a value and runs one write loop. Write settles each result, falling back to
 * ReadBack after an exception.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Auth;
using Veldetro.Core.Engraving;
using Veldetro.Core.Users;

namespace Veldetro.Client {
    // Holds the account's music display choice, applying it at once and keeping unsaved choices per account until confirmed.
    public sealed class MusicDisplayChoice {
        private const string NotSaved = "Not saved to your account yet. Retry when you are back online.";
        private readonly TuneClientContext _client;
        private string _userId;
        private string _account;
        private EngravingVisualization? _acknowledged;
        private EngravingVisualization? _unsaved;
        private EngravingVisualization? _queued;
        private bool _writing;

        public MusicDisplayChoice(TuneClientContext client) {
            _client = client;
            // Changed fires here only when Sync reports that the account actually switched.
            client.IdentityStore.OnUserIdentityChanged += (_, _) => { if (Sync()) Changed?.Invoke(); };
        }

        public MusicDisplayStatus Status { get; private set; }
        public string Message { get; private set; }
        public event Action Changed;

        public EngravingVisualization Current {
            get {
                Sync();
                // An unsaved choice wins over the acknowledged one, so the display follows the
                // user's pick before the server confirms it.
                return MusicDisplay.Normalize(_unsaved ?? _acknowledged);
            }
        }
        public bool CanRetry {
            get { return Status == MusicDisplayStatus.Unsaved && _unsaved.HasValue && !_writing; }
        }

        private TuneUser User {
            get { return _client.IdentityStore.CurrentZUser as TuneUser; }
        }

        private bool Sync() {
            var user = User;
            // A null account means nothing is loaded yet, so the first call always takes this
            // branch, even with nobody signed in.
            var switched = _account == null || (user?.Id) != _userId;
            if (switched) {
                _userId = user?.Id;
                var account = _account = Installation.LogAlias(_userId);
                var saved = _client.Preferences.MusicDisplay;
                // A cached entry applies only to the account it was written for; any other account
                // starts empty.
                var scoped = saved != null && saved.Account == account;
                _acknowledged = scoped ? saved.Acknowledged : default;
                _unsaved = scoped ? saved.Unsaved : default;
                _queued = default;
                Status = _unsaved.HasValue ? MusicDisplayStatus.Unsaved : MusicDisplayStatus.Synced;
                Message = _unsaved.HasValue ? NotSaved : null;
            }
            var preferred = user?.PreferredVisualization;
            // The server preference on the user overrides the cached acknowledged value, and the
            // cache is rewritten only when they differ.
            if (preferred.HasValue) {
                var value = preferred.GetValueOrDefault();
                if (value != _acknowledged) {
                    _acknowledged = value;
                    Save();
                }
            }
            return switched;
        }

        internal async ZTask Choose(EngravingVisualization value) {
            if (!MusicDisplay.IsSupported(value)) throw new ArgumentException($"'{value}' is not a music display", nameof(value));
            Sync();
            _unsaved = value;
            _queued = value;
            Status = MusicDisplayStatus.Saving;
            Message = null;
            Save();
            Changed?.Invoke();
            // A running loop will pick up the newly queued value, so this call returns without
            // awaiting the write.
            if (_writing) return;
            _writing = true;
            try {
                // Choices made during a write replace one another, so only the latest is sent
                // next: choosing A, then B and C while A is in flight writes A, then C.
                while (_queued is { } next) {
                    _queued = null;
                    await Write(next);
                }
            }
            finally { _writing = false; }
        }

        // Sends the unsaved choice again after a failure.
        public ZTask Retry() {
            var value = _unsaved ?? default;
            return _unsaved.HasValue && !_writing ? Choose(value) : ZTask.CompletedTask;
        }

        private async ZTask Write(EngravingVisualization value) {
            // These are captured before the await so the result is judged against the account and
            // baseline it was sent with.
            var account = _account;
            var acknowledged = _acknowledged;
            MusicDisplayResult result;
            try {
                result = await ZContexts.BeginRequest<AuthMutation>(_client).SetMusicVisualization(value, acknowledged).Execute();
            }
            catch (Exception error) {
                ZContexts.Warning(_client.Log, "[ACCOUNT] music display {value} was not confirmed ({why}); reading the account back",
                    MusicDisplay.Slug(value), error.Message);
                result = await ReadBack(value, acknowledged);
            }
            // The user switched accounts during the request, so the result is dropped.
            if (account != _account) return;
            // A null result or any other outcome keeps the choice as unsaved, which lets Retry
            // send it once the loop ends.
            if (result == null || result.Outcome != MusicDisplayOutcome.Saved && result.Outcome != MusicDisplayOutcome.Unchanged && result.Outcome != MusicDisplayOutcome.Conflict) {
                Status = MusicDisplayStatus.Unsaved;
                Message = NotSaved;
                Save();
                Changed?.Invoke();
                return;
            }
            _acknowledged = result.Value;
            if (User is { } user && user.Id == _userId) user.PreferredVisualization = result.Value;
            // Another choice is waiting, so the unsaved value and the Saving status stay for the
            // next pass.
            if (_queued.HasValue) { Save(); return; }
            _unsaved = null;
            Status = result.Outcome == MusicDisplayOutcome.Conflict ? MusicDisplayStatus.Conflict : MusicDisplayStatus.Synced;
            Message = result.Outcome == MusicDisplayOutcome.Conflict
                ? $"Another device chose {MusicDisplay.Label(result.Value)}. Choose again to replace it." : null;
            Save();
            Changed?.Invoke();
        }

        private async ZTask<MusicDisplayResult> ReadBack(EngravingVisualization value, EngravingVisualization? expected) {
            try {
                await _client.RefreshSession();
            }
            catch (Exception) {
                return null;
            }
            var current = User?.PreferredVisualization;
            // Reading back the sent value counts as saved. A value that is neither the sent one
            // nor the baseline means another device changed it. With baseline A and sent B,
            // reading C gives Conflict, while reading A gives null and the choice stays unsaved.
            if (current == value) return new MusicDisplayResult { Outcome = MusicDisplayOutcome.Unchanged, Value = current };
            if (current.HasValue && current != expected) return new MusicDisplayResult { Outcome = MusicDisplayOutcome.Conflict, Value = current };
            return null;
        }

        private void Save() {
            if (_account == null) return;
            _client.Preferences.MusicDisplay = new MusicDisplayCache { Account = _account, Acknowledged = _acknowledged, Unsaved = _unsaved };
        }
    }
}
