/*
 * These unit tests need no started program. The first builds output devices from a name, an index
 * and a third number, and checks their availability and key. The second feeds a VirtualKeyPresses
 * record of note presses and releases, then asks which MIDI messages need a paired release.
 */
using Audio.Midi.Output;
using IZ.Core.Contexts;
using Veldetro.Core.Recording;
using Veldetro.Midi;
using Veldetro.Midi.Recording;
using Xunit;

namespace Program.Tests.Audio
{
    public class MidiDeviceTests
    {
        [Fact]
        public void APortKnownOnlyByNameIsUnavailableAndSameNamedPortsGetTheirOwnKeys()
        {
            var context = new ZContext(null, null);
            // An index of -1 marks a port known only by name, which reads as Unavailable, a
            // negative state.
            var missing = new UnityMidiOutputDevice(context, "Piano", -1, 0);
            var first = new UnityMidiOutputDevice(context, "Piano", 0, 0);
            var second = new UnityMidiOutputDevice(context, "Piano", 1, 2);

            Assert.Equal(DeviceState.Unavailable, missing.DeviceState);
            Assert.True(missing.DeviceState < 0);
            Assert.Equal(DeviceState.Available, first.DeviceState);
            // Devices with the same name and a last argument of 0 share a key even with different
            // indexes (-1 and 0). The third device differs in both index and last argument and
            // gets its own key.
            Assert.Equal(missing.DeviceKey, first.DeviceKey);
            Assert.NotEqual(first.DeviceKey, second.DeviceKey);
        }

        [Fact]
        public void APressWhoseKeyIsAlreadyUpNeedsItsRelease()
        {
            var presses = new VirtualKeyPresses();
            presses.Pressed(60);
            presses.Pressed(64);
            presses.Released(64);

            // Key 60 is still down, so its note-on needs no paired release. Key 64 was already
            // released, so its note-on does. A note-off never does.
            Assert.False(presses.NeedsPairedRelease(MidiMessage.ForNoteOn(60, 0, 100)));
            Assert.True(presses.NeedsPairedRelease(MidiMessage.ForNoteOn(64, 0, 100)));
            Assert.False(presses.NeedsPairedRelease(MidiMessage.ForNoteOff(64, 0)));
        }
    }
}
