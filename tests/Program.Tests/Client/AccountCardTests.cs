/*
 * Drives AccountCardClient.TargetEdit as the account card does and records each save that reaches
 * SetTargets. It checks that values are clamped, that a change made during another change's delay
 * replaces it, and that a change arriving while a save runs is dropped. ClientApp shares one
 * client across tests, while xUnit builds this class anew for each test, so _edit and _saved start
 * empty every time.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lib;
using Program.Tests.Server;
using Veldetro.Client;
using Veldetro.Core.Grading.PracticePlanning;
using Xunit;

namespace Program.Tests.Client
{
    /// <summary>The account card's practice targets, edited as the card does and saved through the client.</summary>
    [Collection(nameof(SeededServer))]
    public class AccountCardTests
    {
        private readonly TuneUnity _tune;
        private readonly AccountCardClient.TargetEdit _edit = new AccountCardClient.TargetEdit();
        private readonly List<(uint, uint)> _saved = new List<(uint, uint)>();

        public AccountCardTests(SeededServer seeded)
        {
            // Refreshes the shared client's session so the saved plan can be read back from the
            // current user.
            _tune = ClientApp.Start(seeded.Server);
            ClientApp.Pump(_tune.RefreshSession().AsTask()).GetAwaiter().GetResult();
        }

        private async Task Save(uint minutes, uint days)
        {
            // The values are recorded before sending, so _saved lists every save that was
            // attempted.
            _saved.Add((minutes, days));
            await new AccountCardClient(_tune).SetTargets(minutes, days);
        }

        [Fact]
        public async Task ASavedEditIsClampedAndTheRefreshedSessionCarriesIt()
        {
            await ClientApp.Pump(_edit.Change(500, 9, () => Task.CompletedTask, Save, () => { }));

            // 500 minutes and 9 days come out as 120 minutes and 7 days.
            Assert.Equal(new[] { (120u, 7u) }, _saved);
            UserPracticePlan plan = Assert.Single(_tune.Me.CurrentUser.ActivePracticePlans);
            Assert.Equal(120u, plan.TargetPerDayMinutes);
            Assert.Equal(7u, plan.TargetPerWeekDays);
            Assert.Equal((120u, 7u), (_tune.Me.CurrentUser.Stats?.TargetPerDayMinutes, _tune.Me.CurrentUser.Stats?.TargetPerWeekDays));
            Assert.False(_edit.Pending);
        }

        [Fact]
        public async Task AnEditSupersededDuringItsDelayIsNotSaved()
        {
            var firstDelay = new TaskCompletionSource();
            Task first = _edit.Change(10, 3, () => firstDelay.Task, Save, () => { });

            // The second change runs to completion while the first is still waiting on its delay.
            await ClientApp.Pump(_edit.Change(20, 4, () => Task.CompletedTask, Save, () => { }));
            // Once released, the first change finds itself superseded and saves nothing.
            firstDelay.SetResult();
            await first;

            Assert.Equal(new[] { (20u, 4u) }, _saved);
            Assert.Equal(20u, Assert.Single(_tune.Me.CurrentUser.ActivePracticePlans).TargetPerDayMinutes);
        }

        [Fact]
        public async Task AnEditMadeWhileSavingIsDropped()
        {
            var saving = new TaskCompletionSource();
            Task first = _edit.Change(30, 5, () => Task.CompletedTask, async (m, d) => { await saving.Task; await Save(m, d); }, () => { });

            // This change arrives while the first save is held open on the saving task, so it is
            // neither saved nor kept in Minutes.
            await _edit.Change(45, 6, () => Task.CompletedTask, Save, () => { });
            saving.SetResult();
            await ClientApp.Pump(first);

            Assert.Equal(new[] { (30u, 5u) }, _saved);
            Assert.Equal(30u, _edit.Minutes);
            Assert.False(_edit.Saving);
        }
    }
}
