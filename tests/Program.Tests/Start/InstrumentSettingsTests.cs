using System;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Program.Tests.Server;
using Veldetro.Core.Types;
using Veldetro.Core.Users.Instruments;
using Veldetro.Server;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The instrument settings on account/instruments, for an account that logs in during the launch.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class InstrumentSettingsTests
    {
        [Fact]
        public async Task AnAccountThatLogsInDuringTheLaunchSavesItsInstrumentsVolume()
        {
            using var server = new StandInServer(new ServerSettings { Port = new Uri(StartTests.ServerUrl()).Port }, new TuneTypeMap());
            server.Start();
            (_, string userId) = await ServerServicesTests.Confirmed(server, "ines", "pass1234");

            UserInstrument saved = await StartedProgram.Run(async http =>
            {
                await ScreenTests.LogIn(http, "ines", "pass1234");
                Assert.Equal("[NAV] dispatched account/instruments", await ScreenTests.Send(http, "account/instruments"));
                await ScreenTests.Until(http, "remote-control/press?button=synthBtn", r => !r.Contains("rejected"));
                await ScreenTests.Until(http, "remote-control/press?button=muteBtn", r => !r.Contains("rejected"));
                UserInstrument muted = null;
                for (var deadline = DateTime.UtcNow.AddMinutes(1); muted == null && DateTime.UtcNow < deadline; await Task.Delay(500))
                {
                    muted = (await server.RootContext.QueryFor<UserInstrument>().LoadDataModelsAsync()).FirstOrDefault(i => i.UserId == userId && i.Volume == 0);
                }
                return muted;
            }, startServer: false, "-smokeKeyboard");

            Assert.NotNull(saved);
            Assert.Equal("Smoke Keyboard", saved.DisplayName);
        }
    }
}
