/*
 * Checks the key-light encoder's messages for three profiles and its refusals. It also checks that
 * a port named after the app itself is never lit nor offered as an output.
 */
using System;
using IZ.Core;
using Veldetro.Core.Recording.KeyLights;
using Xunit;

namespace Program.Tests.Domain
{
    public class KeyLightTests
    {
        [Fact]
        public void EncoderBuildsEachProfilesMessages()
        {
            var roli = KeyLightSettings.For(KeyLightProfileId.RoliLumi, "LUMI Keys");
            var right = new GuideKey(60, KeyHand.Right);
            // A right-hand guide key lights with the profile's right-hand velocity as the
            // message's third byte.
            Assert.Equal(new byte[] { 0x90, 60, KeyLightEncoder.RoliRightHand }, KeyLightEncoder.LightOn(roli, 60, KeyLightEncoder.VelocityFor(roli, right)));
            // A played key gets the played velocity even on the left hand, so being played wins
            // over the hand.
            Assert.Equal(KeyLightEncoder.RoliPlayed, KeyLightEncoder.VelocityFor(roli, new GuideKey(60, KeyHand.Left, played: true)));
            Assert.Equal(new byte[] { 0x80, 60, 0 }, KeyLightEncoder.LightOff(roli, 60));
            // This profile has no ping message, and Ping returns null for it.
            Assert.Null(KeyLightEncoder.Ping(roli));

            var generic = KeyLightSettings.For(KeyLightProfileId.GenericChannel, "Port 2");
            // Channel is set after For, and the light-on message built next reflects it.
            generic.Channel = 3;
            Assert.Equal(new byte[] { 0x92, 64, 100 }, KeyLightEncoder.LightOn(generic, 64, KeyLightEncoder.VelocityFor(generic, right)));

            var casio = KeyLightSettings.For(KeyLightProfileId.CasioLkS250, "CASIO USB-MIDI");
            Assert.Equal(new byte[] { 0xF0, 0x44, 0x7E, 0x7E, 0x7F, 0x02, 0x00, 62, 0x01, 0xF7 }, KeyLightEncoder.LightOn(casio, 62, 1));
            var ping = KeyLightEncoder.Ping(casio);
            // Overwriting the first byte of one ping must not show in the next call, so each Ping
            // hands back its own array.
            ping[0] = 0;
            Assert.Equal(0xF0, KeyLightEncoder.Ping(casio)[0]);
        }

        [Fact]
        public void EncoderRefusesBadPitchesAndLightsThatAreOff()
        {
            var roli = KeyLightSettings.For(KeyLightProfileId.RoliLumi, "LUMI Keys");
            // Pitch 128 is out of range, while light velocity is checked separately.
            Assert.Throws<ArgumentOutOfRangeException>(() => KeyLightEncoder.LightOn(roli, 128, 64));
            // Settings that are off refuse to build a message at all rather than returning one.
            Assert.Throws<InvalidOperationException>(() => KeyLightEncoder.LightOff(KeyLightSettings.Off(), 60));
        }

        [Fact]
        public void TheAppsOwnPortIsNeverLit()
        {
            // ProductName is global state, so it is saved and restored in the finally block to
            // keep other tests unaffected.
            var saved = ZEnv.ProductName;
            try
            {
                ZEnv.ProductName = "Echo App";
                // A port name differing from the product name only in case and a trailing space
                // still counts as the app's own, and turns the profile off.
                Assert.Equal(KeyLightProfileId.Off, KeyLightSettings.For(KeyLightProfileId.RoliLumi, "echo app ").Profile);
                // Outputs drops both the app's own port and the empty name, keeping the rest in
                // order.
                Assert.Equal(new[] { "LUMI Keys" }, KeyLightChoices.Outputs(new[] { "Echo App", "", "LUMI Keys" }));
            }
            finally
            {
                ZEnv.ProductName = saved;
            }
        }
    }
}
