/*
 * Checks that instrument choices made after a login during the launch are stored under that
 * account. The test starts its own StandInServer with only the synth seed and creates a confirmed
 * account. It then runs the program with -smokeKeyboard and without starting another server.
 * Through remote control, a visitor opens and closes an instrument dialog, then logs in, reopens
 * the dialog, mutes and picks a synth. Finally the test polls the server's stored instruments.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Program.Tests.Server;
using Veldetro.Core;
using Veldetro.Core.Types;
using Veldetro.Core.Users.Instruments;
using Veldetro.Server;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The instrument settings on account/instruments, for an account that logs in during the launch after the visitor opened an instrument's dialog.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class InstrumentSettingsTests
    {
        [Fact]
        public async Task AnAccountThatLogsInDuringTheLaunchSavesItsInstrumentsVolumeAndSound()
        {
            // Takes its port from StartTests.ServerUrl, so this server answers at that address in
            // place of the one StartedProgram would start.
            using var server = new StandInServer(new ServerSettings { Port = new Uri(StartTests.ServerUrl()).Port }, new TuneTypeMap());
            await server.Seed(new[] { TuneLib.SynthSeed });
            server.Start();
            (_, string userId) = await ServerServicesTests.Confirmed(server, "ines", "pass1234");

            UserInstrument saved = null;
            await StartedProgram.Run(new[] { "-smokeKeyboard" }, async program =>
            {
                var http = program.Http;
                // The visitor's dialog, closed before the login, must not answer the account's pick.
                Assert.Equal("[NAV] dispatched account/instruments", await ScreenTests.Send(http, "account/instruments"));
                await ScreenTests.Until(http, "remote-control/press?button=synthBtn", r => !r.Contains("rejected"));
                await ScreenTests.Until(http, "remote-control/press?button=closeBtn", r => !r.Contains("rejected"));
                await ScreenTests.LogIn(http, "ines", "pass1234");
                Assert.Equal("[NAV] dispatched account/instruments", await ScreenTests.Send(http, "account/instruments"));
                await ScreenTests.Until(http, "remote-control/press?button=synthBtn", r => !r.Contains("rejected"));
                await ScreenTests.Until(http, "remote-control/press?button=muteBtn", r => !r.Contains("rejected"));
                // index=1 picks the second entry of the synth list.
                await ScreenTests.Until(http, "remote-control/choose?control=synthItemId&index=1", r => !r.Contains("rejected"));
                // Polls every 500 ms for up to one minute for a muted instrument of this user with
                // a synth set. The loop stops as soon as one is found.
                for (var deadline = DateTime.UtcNow.AddMinutes(1); saved == null && DateTime.UtcNow < deadline; await Task.Delay(500))
                {
                    saved = (await server.RootContext.QueryFor<UserInstrument>().LoadDataModelsAsync()).FirstOrDefault(i => i.UserId == userId && i.Volume == 0 && i.SynthesizerId != null);
                }
                // ReadWrite and Delete sharing lets the log be read while the program still holds
                // it open.
                using var log = new StreamReader(new FileStream(program.PlayerLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
                // Read after polling, so the log covers the run up to the save.
                Assert.DoesNotContain("[INSTRUMENT] saving the synth", await log.ReadToEndAsync());
            }, startServer: false);

            Assert.NotNull(saved);
            // The saved instrument must carry the display name "Smoke Keyboard".
            Assert.Equal("Smoke Keyboard", saved.DisplayName);
        }
    }
}
