using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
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
            string midi = Path.Combine(Path.GetTempPath(), "upload-test-scale.mid");
            File.WriteAllBytes(midi, MidiImportTests.ScaleFile());
            using var server = new StandInServer(new ServerSettings { Port = new Uri(StartTests.ServerUrl()).Port }, new TuneTypeMap());
            server.Start();
            await ServerServicesTests.Confirmed(server, "umberto", "pass1234");

            var (page, account) = await StartedProgram.Run(async http =>
            {
                Assert.Equal("[NAV] dispatched auth/login", await ScreenTests.Send(http, "auth/login"));
                await ScreenTests.Shown(http, "Auth", shown => shown.Any(e => e.Name == "submit"));
                var login = await http.SendAsync(new HttpRequestMessage(HttpMethod.Post, "remote-control/login-submit")
                {
                    Content = new ByteArrayContent(Encoding.UTF8.GetBytes("umberto\0pass1234")),
                    Headers = { Authorization = new("Bearer", ScreenTests.Token) },
                });
                Assert.Equal("[REMOTE] login-submit submitted", await login.Content.ReadAsStringAsync());

                Assert.Equal("[NAV] dispatched account/me", await ScreenTests.Send(http, "account/me"));
                await ScreenTests.Shown(http, "Account", shown => shown.Any(e => e.Name == "welcomeLbl" && e.Text != "Welcome, stranger..."));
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
