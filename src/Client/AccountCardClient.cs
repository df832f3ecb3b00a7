/*
 * Wraps the account card's server calls through one client context: browser push status and
 * subscription, recommendations, streak freeze purchase, practice targets, music display choice
 * and achievement sharing. BuyFreeze, SetTargets and Share refresh the session after their
 * mutation; the first two await that refresh, and Share does not. The nested TargetEdit debounces
 * target edits: each Change takes a new version, waits on the caller's delay, and saves only if no
 * later Change or Dispose happened meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Engagement;
using Veldetro.Core.Engraving;
using Veldetro.Core.Notifications;

namespace Veldetro.Client
{
    public sealed class AccountCardClient
    {
        private readonly TuneClientContext _client;
        public AccountCardClient(TuneClientContext client) => _client = client;
        public async ZTask<BrowserPushStatus> PushStatus()
        {
            return await ZContexts.BeginRequest<BrowserPushQuery>(_client).BrowserPushStatus().Execute();
        }
        public async ZTask<BrowserPushStatus> SubscribePush(BrowserPushRegistration registration)
        {
            return await ZContexts.BeginRequest<BrowserPushMutation>(_client).SubscribePush(registration).Execute();
        }
        public async ZTask<BrowserPushStatus> UnsubscribePush()
        {
            return await ZContexts.BeginRequest<BrowserPushMutation>(_client).UnsubscribePush().Execute();
        }
        public sealed class TargetEdit : IDisposable
        {
            private int _version;
            private bool _disposed;
            public uint Minutes { get; private set; }
            public uint Days { get; private set; }
            public bool Pending { get; private set; }
            public bool Saving { get; private set; }
            public void Refresh(uint minutes, uint days)
            {
                // While an edit is pending, incoming values are ignored so they cannot overwrite
                // what the user just chose.
                if (Pending) return;
                this.Minutes = PracticeTargets.ClampMinutes(minutes);
                this.Days = PracticeTargets.ClampDays(days);
            }
            public async Task Change(uint minutes, uint days, Func<Task> delay, Func<uint, uint, Task> save, Action changed)
            {
                // A Change that arrives during a save is dropped, not queued.
                if (_disposed || Saving) return;
                this.Minutes = PracticeTargets.ClampMinutes(minutes);
                this.Days = PracticeTargets.ClampDays(days);
                Pending = true;
                // Example: two quick Changes take versions 1 and 2; after its delay the first sees
                // _version 2 and returns, so only the second saves.
                int version = ++_version;
                await delay();
                // A superseded call returns without clearing Pending; the newest call clears it in
                // its finally block.
                if (_disposed || version != _version) return;
                Saving = true;
                try
                {
                    // The callback runs with Saving already true, before the save is awaited.
                    changed();
                    await save(this.Minutes, this.Days);
                }
                finally
                {
                    Saving = false;
                    Pending = false;
                }
            }
            public void Dispose()
            {
                _disposed = true;
                // Bumping the version makes any Change still in its delay return without saving.
                _version++;
            }
        }
        /// <summary>
        /// Asks the engagement query for three recommended playables directly, with no load key.
        /// </summary>
        internal async ZTask<IReadOnlyList<Recommendation>> RequestNext() =>
            await ZContexts.BeginRequest<EngagementQuery>(_client).RecommendedPlayables(3).Execute();
        public AttemptRecommendationClient Recommendations =>
            AttemptRecommendationClient.For(_client);
        public ZTask<IReadOnlyList<Recommendation>> LoadNext() =>
            Recommendations.Load("account-" + System.Guid.NewGuid().ToString("N"));
        public async ZTask BuyFreeze()
        {
            await ZContexts.BeginRequest<EngagementMutation>(_client).BuyStreakFreeze().Execute();
            await _client.RefreshSession();
        }
        // Refreshes the session after the mutation commits so the profile the
        // caller re-reads already carries the new targets.
        public async ZTask SetTargets(uint minutes, uint days)
        {
            await ZContexts.BeginRequest<EngagementMutation>(_client).SetPracticeTargets(minutes, days).Execute();
            await _client.RefreshSession();
        }
        public MusicDisplayChoice MusicDisplay => _client.MusicDisplay;
        public ZTask ChooseMusicDisplay(EngravingVisualization value) =>
            _client.MusicDisplay.Choose(value);
        public async ZTask<UserAchievement> Share(string id)
        {
            var achievement = await ZContexts.BeginRequest<EngagementMutation>(_client).ShareAchievement(id).Execute();
            // The refresh is not awaited, so the achievement can return before the session
            // reflects it.
            _client.RefreshSession().Forget();
            return achievement;
        }
    }
}
