/*
 * Each test starts the program with one flag, drives its screens and remote control through the
 * ScreenTests helpers, and checks the result. One test checks that the virtual input is listed as
 * a microphone. The other checks that a note played with the virtual MIDI output chosen shows up
 * in the player log as reaching its port.
 */
using System.Linq;
using System.Threading.Tasks;
using Program.Tests.Start;
using Xunit;

namespace Program.Tests.Audio
{
    /// <summary>
    /// The started program's devices: the microphone it lists and records from, and the MIDI output
    /// port its played notes go out on.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class DeviceTests
    {
        [Fact]
        public async Task TheVirtualInputIsTheMicrophoneTheMicrophonesTabShows()
        {
            await StartedProgram.Run(new[] { "-virtualInput" }, async program =>
            {
                // Send returns the program's reply text, which must be exactly this dispatch line.
                Assert.Equal("[NAV] dispatched account/microphones", await ScreenTests.Send(program.Http, "account/microphones"));
                // Waits until the Account document shows an element with text "Virtual input".
                var shown = await ScreenTests.Shown(program.Http, "Account", s => s.Any(e => e.Text == "Virtual input"));
                Assert.Contains(shown, e => e.Text == "Virtual input");
            });
        }

        [Fact]
        public async Task ANotePlayedWithTheMidiOutputChosenReachesItsPort()
        {
            await StartedProgram.Run(new[] { "-smokeKeyboard" }, async program =>
            {
                // The output is chosen only once the instrument's ready line is in the player log.
                Assert.True(await AudioCaptureTests.Logged(program.PlayerLog, "[INSTRUMENT] ready"));
                // The request is retried until its reply no longer contains "rejected". The reply
                // echoes the URL-encoded query and then the decoded device name.
                Assert.Equal("[REMOTE] output device=Virtual%20MIDI%20output → output Virtual MIDI output",
                    await ScreenTests.Until(program.Http, "remote-control/output?device=Virtual%20MIDI%20output", r => !r.Contains("rejected")));
                Assert.Equal("[REMOTE] midi key=C4&hold=200&velocity=100 → smoke keyboard played C4",
                    await ScreenTests.Send(program.Http, "remote-control/midi?key=C4&hold=200&velocity=100"));
                // Waits up to a minute for this exact line, which the program logs for output port
                // 0.
                Assert.True(await AudioCaptureTests.Logged(program.PlayerLog, "[MIDI] output port 0 took 9030"), "the note did not reach the port");
            });
        }
    }
}
