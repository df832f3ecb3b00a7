/*
 * These tests start a stub server and the example program with audio capture on. They drive the
 * program over its remote-control HTTP port with a bearer token, and then read the capture file of
 * 32-bit float samples and its JSON report. Capture owns everything a test needs: the free port,
 * the temporary data folder, both processes and their cleanup. The tests only supply a ready line
 * to wait for, an optional step before capture starts, and the step that plays. Assertions then
 * inspect the collected replies, the report fields and sample thresholds. The StartTests
 * collection keeps these tests from running in parallel with other started-program tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;
using Program.Tests.Start;
using Xunit;

namespace Program.Tests.Audio
{
    /// <summary>
    /// The started program's speaker capture: what its screens and keyboards play, through their
    /// synths into the mixer, lands in the capture file its report describes.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class AudioCaptureTests
    {
        /// <summary>
        /// The program is launched with this token as -remoteControlToken, and each request sends
        /// it back as a Bearer header, so the two must match.
        /// </summary>
        private const string Token = "audio-test-token-0123456789abcdefghijklmnop";

        /// <summary>Sends a request to the started program until its answer contains the expected text.</summary>
        private static async Task<string> Until(HttpClient http, string path, string expected)
        {
            // Returns the last answer even if the expected text never appears within two minutes,
            // or null if no request got an answer. Callers then fail on the reply's content, not
            // here.
            string answer = null;
            var deadline = DateTime.UtcNow.AddMinutes(2);
            while (DateTime.UtcNow < deadline)
            {
                try
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, path);
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);
                    // The status code is not checked; only the body text matters.
                    answer = await (await http.SendAsync(request)).Content.ReadAsStringAsync();
                    if (answer?.Contains(expected) == true) break;
                }
                catch (HttpRequestException)
                {
                }
                await Task.Delay(500);
            }
            return answer;
        }

        /// <summary>
        /// Opens the log with read-write and delete sharing so the running program can keep writing
        /// it. Polls every 200 ms and gives up with false after one minute.
        /// </summary>
        internal static async Task<bool> Logged(string path, string line)
        {
            var deadline = DateTime.UtcNow.AddMinutes(1);
            while (DateTime.UtcNow < deadline)
            {
                if (File.Exists(path))
                {
                    using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
                    if ((await reader.ReadToEndAsync()).Contains(line)) return true;
                }
                await Task.Delay(200);
            }
            return false;
        }

        /// <summary>
        /// Starts the program, waits for the logged line, runs <paramref name="before"/>, captures
        /// while <paramref name="play"/> runs, and returns the replies, the report and the samples.
        /// </summary>
        private static async Task<(List<string> Replies, JsonElement Report, float[] Samples)> Capture(string ready, Func<HttpClient, List<string>, Task> play,
            Func<HttpClient, List<string>, Task> before = null, bool smokeKeyboard = false)
        {
            // The remote-control port is chosen free per run, so tests do not clash over a fixed
            // port.
            int port = StartTests.FreePort();
            // The log, the state directory and the capture files all live in this folder, which
            // the finally block deletes.
            var data = Directory.CreateTempSubdirectory("audio-test-").FullName;
            var log = Path.Combine(data, "program.log");
            // The stub server is started and answering before the program is launched against it.
            using var server = StartTests.Run(StartTests.Built("stubs/Server", "Server.dll"));
            await StartTests.ServerAnswers(server);
            var launch = new[] { "-remoteControlPort", port.ToString(), "-remoteControlToken", Token, "-remoteControlEnvironment", "production",
                "-remoteControlStateDirectory", Path.Combine(data, "state"), "-dataFolder", data, "-captureAudio", "-logFile", log };
            using var program = StartTests.Run(StartTests.Built("example", "Example.dll"), smokeKeyboard ? launch.Append("-smokeKeyboard").ToArray() : launch);
            try
            {
                using var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromSeconds(30) };
                var replies = new List<string>();
                // A tree answer containing "Home" shows that the program's remote control is up.
                await Until(http, "remote-control/tree?max=5", "Home");
                // The ready line is read from Player.log in the data folder, which is a different
                // file from the -logFile passed at launch.
                await Logged(Path.Combine(data, "Player.log"), ready);
                if (before != null) await before(http, replies);
                // Replies accumulate in this order: the before step's replies, "capture started",
                // the play step's replies, then "capture completed". Tests index replies by this
                // order.
                replies.Add(await Until(http, "remote-control/audio?start=true", "capture started"));
                await play(http, replies);
                replies.Add(await Until(http, "remote-control/audio?start=false", "capture completed"));
                // The capture files are named after the log file, with .audio.f32 for samples and
                // .audio.f32.json for the report.
                using var report = JsonDocument.Parse(File.ReadAllText(log + ".audio.f32.json"));
                var bytes = File.ReadAllBytes(log + ".audio.f32");
                // The report's byte count must match the file's length, so a truncated capture
                // fails here.
                Assert.Equal(report.RootElement.GetProperty("Bytes").GetInt64(), bytes.LongLength);
                // Every 4 bytes become one float in the machine's byte order; leftover bytes under
                // 4 are dropped.
                var samples = Enumerable.Range(0, bytes.Length / 4).Select(i => BitConverter.ToSingle(bytes, i * 4)).ToArray();
                // The report is cloned because its JsonDocument is disposed when this method
                // returns.
                return (replies, report.RootElement.Clone(), samples);
            }
            finally
            {
                // Each process is killed with its whole tree and awaited before the folder is
                // deleted, since a running process could still hold files there.
                if (!program.HasExited) { program.Kill(true); program.WaitForExit(); }
                if (!server.HasExited) { server.Kill(true); server.WaitForExit(); }
                Directory.Delete(data, true);
            }
        }

        /// <summary>
        /// Makes one request and then waits waitMs, so the sound it starts lands inside the capture
        /// before capture is stopped.
        /// </summary>
        private static Func<HttpClient, List<string>, Task> Play(string path, string expected, int waitMs) => async (http, replies) =>
        {
            replies.Add(await Until(http, path, expected));
            await Task.Delay(waitMs);
        };

        /// <summary>
        /// Gives samples per second across all channels, for example 48000 Hz × 2 channels = 96000.
        /// </summary>
        private static int PerSecond(JsonElement report) => report.GetProperty("SampleRate").GetInt32() * report.GetProperty("Channels").GetInt32();

        [Fact]
        public async Task ANotePlayedWhileCapturingIsWrittenAsNonSilentSamplesWithItsReport()
        {
            // The note is held 400 ms, and capture keeps running for a further 1000 ms.
            var (replies, report, samples) = await Capture("[INSTRUMENT] ready", Play("remote-control/midi?key=C4&hold=400&velocity=100", "played", 1000), smokeKeyboard: true);

            Assert.Contains("capture started", replies[0]);
            Assert.Contains("played", replies[1]);
            Assert.Contains("capture completed", replies[2]);
            Assert.True(report.GetProperty("Complete").GetBoolean());
            // A peak above 0.01 in either direction counts as sound.
            Assert.True(samples.Max(Math.Abs) > 0.01f, "the captured output is silent");
        }

        [Fact]
        public async Task EachPresetOfThePublicCatalogLoadsOnTheKeyboardAndSounds()
        {
            // The catalog is read from the test's output folder, so it must be copied there with
            // the build.
            using var catalog = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "synths", "public-catalog.json")));
            var ids = catalog.RootElement.EnumerateArray().Select(s => s.GetProperty("Id").GetString()).ToList();
            // Before capture, the twinkle sheet is opened, the popup with virtualBtn is awaited,
            // and one note is played. During capture, each preset is loaded and a 300 ms C4 is
            // played on it.
            var (replies, _, samples) = await Capture("[INSTRUMENT] ready", async (http, replies) =>
            {
                foreach (var id in ids)
                {
                    replies.Add(await Until(http, "remote-control/synth?id=" + id, "loaded synth"));
                    replies.Add(await Until(http, "remote-control/midi?key=C4&hold=300&velocity=100", "played"));
                }
                await Task.Delay(500);
            }, async (http, replies) =>
            {
                replies.Add(await Until(http, "sheet-music/traditional/twinkle-twinkle", "dispatched"));
                await Until(http, "remote-control/tree?max=2000&doc=Popups", "virtualBtn");
                replies.Add(await Until(http, "remote-control/midi?key=C4&hold=100", "played"));
            }, smokeKeyboard: true);

            // The public catalog is expected to hold exactly six presets.
            Assert.Equal(6, ids.Count);
            // Each id must appear in a "loaded synth <id>" reply.
            Assert.All(ids, id => Assert.Contains(replies, reply => reply.Contains("loaded synth " + id)));
            Assert.True(samples.Max(Math.Abs) > 0.01f, "the presets are silent");
        }

        [Fact]
        public async Task ANoteSoundsForItsLengthAndFallsSilentAfterItsRelease()
        {
            var (_, report, samples) = await Capture("[INSTRUMENT] ready", Play("remote-control/midi?key=C4&hold=300&velocity=100", "played", 3000), smokeKeyboard: true);

            var perSecond = PerSecond(report);
            // The onset uses a 0.01 threshold, while the end uses a lower 0.001 so that the
            // release tail counts as sounding.
            var first = Array.FindIndex(samples, s => Math.Abs(s) > 0.01f);
            var last = Array.FindLastIndex(samples, s => Math.Abs(s) > 0.001f);
            Assert.True(first >= 0, "the captured output is silent");
            // The 300 ms hold must sound for at least a quarter second.
            Assert.True(last - first >= perSecond * 0.25, $"the note sounded {(last - first) / (double)perSecond:0.000} s");
            // After the 3000 ms wait, more than half a second of near-silence must follow the last
            // sound.
            Assert.True(samples.Length - last > perSecond / 2, $"the output still sounds {(samples.Length - last) / (double)perSecond:0.000} s before the end");
        }

        [Fact]
        public async Task AKeyTappedOnTheChordFindersKeyboardSoundsForItsHoldAndIsReleased()
        {
            // Replies are the chord finder's "dispatched", then "capture started", then the press
            // reply, which is why index 2 is checked.
            var (replies, report, samples) = await Capture("[AV] Prompt Ready", Play("remote-control/press?key=C4&hold=300", "pressed C4 held 300", 1500),
                async (http, replies) => replies.Add(await Until(http, "tools/chord-finder", "dispatched")));

            var perSecond = PerSecond(report);
            var first = Array.FindIndex(samples, s => Math.Abs(s) > 0.01f);
            var last = Array.FindLastIndex(samples, s => Math.Abs(s) > 0.001f);
            Assert.Contains("pressed C4 held 300", replies[2]);
            Assert.True(first >= 0, "the tapped key is silent");
            Assert.True(last - first >= perSecond * 0.25, $"the key sounded {(last - first) / (double)perSecond:0.000} s");
            // Sound lasting under 0.8 s shows that the 300 ms key was released and not left held.
            Assert.True(last - first < perSecond * 0.8, $"the key still sounded {(last - first) / (double)perSecond:0.000} s after it was tapped");
        }

        [Fact]
        public async Task TheMetronomeToolClicksAtTheTempoSetOnIt()
        {
            // The metronome is sped up with 20 presses, started, left running for 3 s, then
            // stopped.
            var (replies, report, samples) = await Capture("[AV] Metronome Ready", async (http, replies) =>
            {
                replies.Add(await Until(http, "tools/metronome", "dispatched"));
                for (int i = 0; i < 20; i++) replies.Add(await Until(http, "remote-control/press?button=faster", "submitted"));
                replies.Add(await Until(http, "remote-control/press?button=toggle", "submitted"));
                await Task.Delay(3000);
                replies.Add(await Until(http, "remote-control/press?button=toggle", "submitted"));
            });

            // Skip(2) drops "capture started" and "dispatched", and SkipLast(1) drops "capture
            // completed", leaving the 22 button replies.
            Assert.All(replies.Skip(2).SkipLast(1), reply => Assert.Contains("submitted visible button", reply));
            // The output is treated as two interleaved channels. This gives frames per second, and
            // frame*2 indexes the first channel.
            var frames = PerSecond(report) / 2;
            var onsets = new List<int>();
            for (int frame = 0; frame < samples.Length / 2; frame++)
                if (Math.Abs(samples[frame * 2]) > 0.05f && (onsets.Count == 0 || frame - onsets[^1] > frames / 4)) onsets.Add(frame);
            Assert.True(onsets.Count >= 4, $"{onsets.Count} click(s) heard");
            var gaps = onsets.Zip(onsets.Skip(1), (a, b) => (b - a) / (double)frames).ToList();
            // Each gap must be 0.5 s ±25%, where 0.5 s between clicks is 120 per minute.
            Assert.All(gaps, gap => Assert.InRange(gap, 0.375, 0.625));
            // The mean gap must be within 0.475 to 0.525 s. For example, 5 onsets spanning 2.0 s
            // give 4 gaps and a mean of 0.5 s.
            Assert.InRange((onsets[^1] - onsets[0]) / (double)frames / gaps.Count, 0.475, 0.525);
        }

        [Fact]
        public async Task TheSpeakerListOffersTheVirtualOutputAndChoosingItStartsOutput()
        {
            // Before capture, row 0 is chosen and the screen is checked for "No sound", then row 1
            // is chosen and checked for "Virtual output". The play step only reads the tree.
            var (replies, report, _) = await Capture("[NATIVE-STARTUP] speaker started", Play("remote-control/tree?max=5", "tree", 500), async (http, replies) =>
            {
                replies.Add(await Until(http, "account/speakers", "dispatched"));
                replies.Add(await Until(http, "remote-control/choose?control=speakers&index=0", "chose"));
                replies.Add(await Until(http, "remote-control/tree?max=2000&doc=Account", "No sound"));
                replies.Add(await Until(http, "remote-control/choose?control=speakers&index=1", "chose"));
                replies.Add(await Until(http, "remote-control/tree?max=2000&doc=Account", "Virtual output"));
            });

            Assert.Contains("chose speakers row 0", replies[1]);
            Assert.Contains("No sound", replies[2]);
            Assert.Contains("chose speakers row 1", replies[3]);
            Assert.Contains("Virtual output", replies[4]);
            // "capture started" sits at index 5 because the before step added five replies.
            Assert.Contains("capture started", replies[5]);
            Assert.Equal("Virtual output", report.GetProperty("DeviceName").GetString());
            Assert.True(report.GetProperty("OutputStarted").GetBoolean());
            // A positive frame count shows that the chosen device actually pulled output.
            Assert.True(report.GetProperty("Frames").GetInt64() > 0, "no output was pulled");
        }
    }
}
