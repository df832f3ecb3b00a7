using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests.Audio
{
    /// <summary>
    /// The started program's speaker capture: a note from the smoke keyboard, played through the
    /// instrument's synth into the mixer, lands in the capture file its report describes.
    /// </summary>
    [Collection(nameof(Start.StartTests))]
    public class AudioCaptureTests
    {
        private const string Token = "audio-test-token-0123456789abcdefghijklmnop";

        private static string Built(string project, string assembly)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Program.sln"))) dir = dir.Parent;
            var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name;
            return Path.Combine(dir!.FullName, project, "bin", configuration, "net10.0", assembly);
        }

        private static Process Run(string dll, params string[] args)
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            info.ArgumentList.Add("exec");
            info.ArgumentList.Add(dll);
            foreach (var arg in args) info.ArgumentList.Add(arg);
            var process = Process.Start(info)!;
            process.OutputDataReceived += (_, _) => { };
            process.ErrorDataReceived += (_, _) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static async Task<string> Until(HttpClient http, string route, string expected)
        {
            string answer = null;
            var deadline = DateTime.UtcNow.AddMinutes(2);
            while (DateTime.UtcNow < deadline)
            {
                try
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, "remote-control/" + route);
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);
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

        internal static async Task Logged(string path, string line)
        {
            var deadline = DateTime.UtcNow.AddMinutes(1);
            while (DateTime.UtcNow < deadline)
            {
                if (File.Exists(path))
                {
                    using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
                    if ((await reader.ReadToEndAsync()).Contains(line)) return;
                }
                await Task.Delay(200);
            }
        }

        private static async Task<(string[] Replies, JsonElement Report, float[] Samples)> Capture(string play, int waitMs)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var data = Directory.CreateTempSubdirectory("audio-test-").FullName;
            var log = Path.Combine(data, "program.log");
            using var server = Run(Built("stubs/Server", "Server.dll"));
            await Start.StartTests.ServerAnswers();
            using var program = Run(Built("example", "Example.dll"),
                "-remoteControlPort", port.ToString(), "-remoteControlToken", Token, "-remoteControlEnvironment", "production",
                "-remoteControlStateDirectory", Path.Combine(data, "state"), "-dataFolder", data,
                "-captureAudio", "-logFile", log, "-smokeKeyboard");
            try
            {
                using var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromSeconds(30) };
                var started = await Until(http, "audio?start=true", "capture started");
                await Logged(Path.Combine(data, "Player.log"), "[INSTRUMENT] ready");
                var played = await Until(http, play, "played");
                await Task.Delay(waitMs);
                var stopped = await Until(http, "audio?start=false", "capture completed");
                using var report = JsonDocument.Parse(File.ReadAllText(log + ".audio.f32.json"));
                var bytes = File.ReadAllBytes(log + ".audio.f32");
                Assert.Equal(report.RootElement.GetProperty("Bytes").GetInt64(), bytes.LongLength);
                var samples = Enumerable.Range(0, bytes.Length / 4).Select(i => BitConverter.ToSingle(bytes, i * 4)).ToArray();
                return (new[] { started, played, stopped }, report.RootElement.Clone(), samples);
            }
            finally
            {
                if (!program.HasExited) program.Kill(true);
                if (!server.HasExited) server.Kill(true);
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public async Task ANotePlayedWhileCapturingIsWrittenAsNonSilentSamplesWithItsReport()
        {
            var (replies, report, samples) = await Capture("midi?key=C4&hold=400&velocity=100", 1000);

            Assert.Contains("capture started", replies[0]);
            Assert.Contains("played", replies[1]);
            Assert.Contains("capture completed", replies[2]);
            Assert.True(report.GetProperty("Complete").GetBoolean());
            Assert.True(samples.Max(Math.Abs) > 0.01f, "the captured output is silent");
        }

        [Fact]
        public async Task ANoteSoundsForItsLengthAndFallsSilentAfterItsRelease()
        {
            var (_, report, samples) = await Capture("midi?key=C4&hold=300&velocity=100", 3000);

            var perSecond = report.GetProperty("SampleRate").GetInt32() * report.GetProperty("Channels").GetInt32();
            var first = Array.FindIndex(samples, s => Math.Abs(s) > 0.01f);
            var last = Array.FindLastIndex(samples, s => Math.Abs(s) > 0.001f);
            Assert.True(first >= 0, "the captured output is silent");
            Assert.True(last - first >= perSecond * 0.25, $"the note sounded {(last - first) / (double)perSecond:0.000} s");
            Assert.True(samples.Length - last > perSecond / 2, $"the output still sounds {(samples.Length - last) / (double)perSecond:0.000} s before the end");
        }
    }
}
