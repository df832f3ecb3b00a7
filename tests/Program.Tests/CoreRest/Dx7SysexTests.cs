/*
 * Checks that voices survive being written by Dx7Sysex as a bank dump or a single-voice dump and
 * read back, and that corrupt or empty input is refused.
 */
using System.Linq;
using Veldetro.Core.Synths.Dx7;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class Dx7SysexTests
    {
        [Fact]
        public void BankAndSingleDumpsReadBackAsTheirVoices()
        {
            // The last argument is the channel, which the message reports back as 2.
            var bank = Dx7Sysex.WriteBank(new[] { Dx7Voices.TinePiano, Dx7Voices.GlassBell }, 2);
            Assert.Equal(4104, bank.Length);
            var message = Assert.Single(Dx7Sysex.Read(bank));
            Assert.True(message.IsBank);
            Assert.Equal(2, message.Channel);
            Assert.Equal(32, message.Voices.Count);
            Assert.Equal(Dx7Voices.TinePiano, message.Voices[0]);
            // The two supplied voices fill the first slots, and the rest of the 32 are Init
            // voices.
            Assert.Equal(Dx7Voices.Init, message.Voices[31]);

            var both = bank.Concat(Dx7Sysex.WriteSingle(Dx7Voices.PluckBass)).ToArray();
            // Dumps placed one after another read as a single stream: 32 voices from the bank plus
            // 1 from the single dump makes 33.
            var voices = Dx7Sysex.ReadVoices(both);
            Assert.Equal(33, voices.Count);
            Assert.Equal("PLUCK BASS", voices[32].Name);
            Assert.Equal(Dx7Voices.TinePiano, Dx7Voice.FromPatch(Dx7Voices.TinePiano.ToPatch()));
        }

        [Fact]
        public void ABadChecksumIsRefused()
        {
            var single = Dx7Sysex.WriteSingle(Dx7Voices.PluckBass);
            // Flipping one bit near the end breaks the checksum, so Read throws
            // Dx7FormatException; empty input throws as well.
            single[single.Length - 2] ^= 1;
            Assert.Throws<Dx7FormatException>(() => Dx7Sysex.Read(single));
            Assert.Throws<Dx7FormatException>(() => Dx7Sysex.Read(new byte[0]));
        }
    }
}
