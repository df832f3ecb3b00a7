/*
 * Runs the built server stub and the example program as processes, then acts as the jam host
 * in-process. It registers a MIDI instrument, starts hosting, and drives the program's
 * remote-control HTTP endpoints to join by deep link, capture audio and play a key. It then checks
 * both the captured samples and the packets the host receives. Host steps go through main, which
 * is built on host.Update, and each step waits on a log line or a condition before the next one
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.P2P.Shared;
using Lib.LiteNetLib.Host;
using Program.Tests.Audio;
using Program.Tests.Start;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Songs;
using Veldetro.Core.Types;
using Veldetro.Core.Users.Instruments;
using Xunit;

namespace Program.Tests.Jams
{
    /// <summary>
    /// The started program joins a jam through its jam screen's deep link: the host's note sounds
    /// on the jam instrument it builds for the host, and its own keyboard's note reaches the host.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class JamScreenTests
    {
        [Fact]
        public void TheStartedProgramJoinsByDeepLinkSoundsTheHostsNoteAndSendsItsOwn()
        {
            int port = StartTests.FreePort();
            var data = Directory.CreateTempSubdirectory("jam-screen-test-").FullName;
            var log = Path.Combine(data, "program.log");
            var playerLog = Path.Combine(data, "Player.log");
            using var server = StartTests.Run(StartTests.Built("stubs/Server", "Server.dll"));
            StartTests.ServerAnswers(server).GetAwaiter().GetResult();
            // The program is launched with audio capture to the log path, a state directory and
            // data folder under the temp directory, and the smoke keyboard enabled.
            using var program = StartTests.Run(StartTests.Built("example", "Example.dll"),
                "-remoteControlPort", port.ToString(), "-remoteControlToken", ScreenTests.Token, "-remoteControlEnvironment", "production",
                "-remoteControlStateDirectory", Path.Combine(data, "state"), "-dataFolder", data,
                "-captureAudio", "-logFile", log, "-smokeKeyboard");
            var hostSide = new ServerJamTests.Side(StartTests.ServerUrl(), new TuneTypeMap(), "jam-screen-host");
            using var host = new LnlHost<JamMessage, JamPacket, JamSession, JamMember>(hostSide);
            var main = new ServerJamTests.MainThread(host.Update);
            using var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromSeconds(30) };
            string Send(string path)
            {
                string answer = null;
                main.Run(async () => answer = await ScreenTests.Send(http, path));
                return answer;
            }
            try
            {
                List<UserInstrument> keys = null;
                // Registers one piano instrument for the host's install; its index is what the
                // host's note packet names further down.
                main.Run(async () => keys = await hostSide.Context.BeginRequest<InstrumentMutation>().RegisterInstruments(hostSide.Install,
                    new List<InstrumentRegistration> { new() { Name = "Host Keys", DeviceCategory = DeviceCategory.Midi, InstrumentCategory = InstrumentCategory.Piano } }).Execute());
                main.Run(() => host.StartHosting());
                // Waits for the program to report its instrument ready before asking it to join.
                main.Run(() => AudioCaptureTests.Logged(playerLog, "[INSTRUMENT] ready"));

                Send("jam/join/" + hostSide.Session.Key);
                // The join counts as done once the host sees a connected member other than itself;
                // Single below then expects exactly one such guest.
                main.Until(() => hostSide.Members.Keys.Any(id => id != hostSide.Self.Id && host.IsMemberConnected(id)));
                var guestId = hostSide.Members.Keys.Single(id => id != hostSide.Self.Id);
                // Waits for the program to log the jam instrument it builds for the host before
                // the host's note is sent.
                main.Run(() => AudioCaptureTests.Logged(playerLog, "[JAM] created instrument"));

                Assert.Contains("capture started", Send("remote-control/audio?start=true"));
                main.Run(() => host.SendPacket(new MidiPacket
                {
                    Context = hostSide.Context, InstrumentIndex = keys[0].Index, Command = MidiCommand.NoteOn, Data1 = 64, Data2 = 100,
                }));
                main.Run(() => AudioCaptureTests.Logged(playerLog, "[JAM] voice on 64"));
                // Keeps capturing for half a second after the voice starts, so the file holds the
                // note's sound.
                main.Run(() => Task.Delay(500));
                Assert.Contains("capture completed", Send("remote-control/audio?start=false"));
                // The capture file holds 32-bit floats, so each offset i*4 is read as one sample
                // and the peak absolute value must pass 0.01; for example, 4000 bytes give 1000
                // samples.
                var bytes = File.ReadAllBytes(log + ".audio.f32");
                Assert.True(Enumerable.Range(0, bytes.Length / 4).Max(i => Math.Abs(BitConverter.ToSingle(bytes, i * 4))) > 0.01f, "the host's note is silent");

                // Plays C4 with hold 200 and velocity 90 on the program's own keyboard; the host
                // then waits for a NoteOn and checks that it came from the guest.
                Assert.Contains("played", Send("remote-control/midi?key=C4&hold=200&velocity=90"));
                main.Until(() => hostSide.Received.Any(r => r.Item2 is MidiPacket { Command: MidiCommand.NoteOn }));
                Assert.Equal(guestId, hostSide.Received.First(r => r.Item2 is MidiPacket).Item1.Id);
            }
            finally
            {
                // Kills each process tree that is still running and waits for it to exit, so the
                // data folder is deleted last.
                if (!program.HasExited) { program.Kill(true); program.WaitForExit(); }
                if (!server.HasExited) { server.Kill(true); server.WaitForExit(); }
                Directory.Delete(data, true);
            }
        }
    }
}
