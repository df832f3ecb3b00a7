/*
 * Runs a StandInServer inside the test process on the port from the settings url, registers a
 * confirmed account, then starts the program without its own server and with -pickScore pointing
 * at a generated MIDI scale file. Over remote control it logs in, starts an upload, moves to the
 * first preview page and presses save. It then expects the page reply "page 1/2", and expects the
 * account screen to show the subscriber-required status and a plans button.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Program.Tests.Audio;
using Program.Tests.Server;
using Veldetro.Core.Songs;
using Veldetro.Core.Types;
using Veldetro.Server;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// Upload music on account/me with the launch's picked file, as a confirmed account without a subscription.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class UploadTests
    {
        [Fact]
        public async Task APickedMidiFilePreviewsItsMeasuresAndItsRefusedSaveOffersThePlans()
        {
            // Written to a fixed name in the temp folder and overwritten on each run.
            string midi = Path.Combine(Path.GetTempPath(), "upload-test-scale.mid");
            File.WriteAllBytes(midi, MidiImportTests.ScaleFile());
            using var server = new StandInServer(new ServerSettings { Port = new Uri(StartTests.ServerUrl()).Port }, new TuneTypeMap());
            server.Start();
            await ServerServicesTests.Confirmed(server, "umberto", "pass1234");

            var (page, account) = await StartedProgram.Run(async http =>
            {
                await ScreenTests.LogIn(http, "umberto", "pass1234");
                await ScreenTests.Until(http, "remote-control/press?button=uploadStartBtn", r => !r.Contains("rejected"));
                var first = await ScreenTests.Until(http, "remote-control/page?to=first", r => !r.Contains("rejected"));
                await ScreenTests.Until(http, "remote-control/press?button=previewSaveButton", r => !r.Contains("rejected"));
                return (first, await ScreenTests.Shown(http, "Account", shown => shown.Any(e => e.Name == "plansBtn"), named: true));
            }, startServer: false, "-pickScore", midi);

            Assert.Equal("[REMOTE] page to=first → page 1/2", page);
            Assert.Contains(("musicStatus", SongsMutation.SubscriberRequired), account);
            Assert.Contains(account, e => e.Name == "plansBtn");
        }
    }
}
