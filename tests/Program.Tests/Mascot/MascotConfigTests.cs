/*
 * Checks the mascot model: the shipped catalog and config against the rig, validator messages,
 * stable printing, frame sampling, view fitting and one-shot playback. Apart from the
 * shipped-resource test, each test uses the inline catalog and config below.
 */
using System;
using System.IO;
using Pages.Admin;
using Veldetro.Core.Mascot;
using Xunit;

namespace Program.Tests.Mascot
{
    public class MascotConfigTests
    {
        /// <summary>
        /// Two slots (body required, hat optional) with one skin each, one palette, and two
        /// animations at 30 fps: a one-second looping idle and a half-second one-shot wave.
        /// </summary>
        private const string Catalog = @"{
  ""slots"": [ { ""id"": ""body"", ""required"": true }, { ""id"": ""hat"", ""required"": false } ],
  ""skins"": [ { ""id"": ""round"", ""slot"": ""body"" }, { ""id"": ""cap"", ""slot"": ""hat"" } ],
  ""palettes"": [ { ""primary"": ""#ff8800"", ""secondary"": ""#223344"" } ],
  ""animations"": [ { ""id"": ""idle"", ""label"": ""Idle"", ""duration"": 1, ""loop"": true, ""fps"": 30 },
                    { ""id"": ""wave"", ""label"": ""Wave"", ""duration"": 0.5, ""loop"": false, ""fps"": 30 } ]
}";

        /// <summary>
        /// A config the catalog accepts: a round body, no hat, colours taken from the palette, and
        /// an Avatar framing.
        /// </summary>
        private const string Config = @"{
  ""schemaVersion"": 1, ""primary"": ""#ff8800"", ""secondary"": ""#223344"", ""defaultAnimation"": ""idle"",
  ""parts"": [ { ""slot"": ""body"", ""skin"": ""round"" }, { ""slot"": ""hat"", ""skin"": ""None"" } ],
  ""framing"": [ { ""presentation"": ""Avatar"", ""x"": 0.2, ""y"": 0.5, ""w"": 0.6, ""h"": 0.5 } ]
}";

        [Fact]
        public void TheShippedRigHasWhatTheShippedCatalogNamesAndTakesTheShippedConfig()
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", MascotFiles.Dir);
            var catalog = MascotJson.Read<MascotCatalog>(null, File.ReadAllText(Path.Combine(dir, MascotFiles.CatalogJsonFn)));
            var config = MascotJson.Read<MascotConfig>(null, File.ReadAllText(Path.Combine(dir, MascotFiles.ConfigJsonFn)));
            // Create reports trouble through failure; null means the rig was made, and Verify and
            // Apply must then return no problems.
            using var rig = MascotRig.Create(out string failure);
            Assert.Null(failure);
            Assert.Empty(rig.Verify(catalog));
            Assert.Empty(rig.Apply(catalog, config));
        }

        [Fact]
        public void ValidConfigHasNoProblemsAndPrintsStably()
        {
            var catalog = MascotJson.Read<MascotCatalog>(null, Catalog);
            var config = MascotJson.Read<MascotConfig>(null, Config);
            Assert.Empty(MascotValidator.Validate(config, catalog));
            Assert.Equal(MascotPresentation.Avatar, config.Frame(MascotPresentation.Avatar).Presentation);
            var printed = MascotJson.Print(config);
            // Printing, reading back and printing again must give the same text, compared by
            // SHA-256.
            Assert.Equal(MascotHash.Sha256(printed), MascotHash.Sha256(MascotJson.Print(MascotJson.Read<MascotConfig>(null, printed))));
        }

        [Fact]
        public void SkinInAnotherSlotAndEmptyRequiredSlotAreProblems()
        {
            var catalog = MascotJson.Read<MascotCatalog>(null, Catalog);
            var config = MascotJson.Read<MascotConfig>(null, Config);
            // Three faults at once: the required body left empty, the body's skin placed in the
            // hat slot, and a primary colour with non-hex digits.
            config.Parts[0].Skin = "None";
            config.Parts[1].Skin = "round";
            config.Primary = "#ff88zz";
            var problems = MascotValidator.Validate(config, catalog);
            Assert.Contains("slot body needs a skin", problems);
            Assert.Contains("skin round belongs in slot body, not hat", problems);
            Assert.Contains("primary colour is not #rrggbb: #ff88zz", problems);
        }

        [Fact]
        public void LoopLeavesOutItsLastFrameAndOneShotEndsOnIt()
        {
            var catalog = MascotJson.Read<MascotCatalog>(null, Catalog);
            // Idle spans 1 s × 30 fps = 30 intervals, and as a loop it leaves out the closing
            // frame: 31 − 1 = 30. Wave spans 0.5 × 30 = 15 intervals and as a one-shot keeps its
            // end, so 16 frames, with frame 15 at 15 / 30 = 0.5 s.
            Assert.Equal(30, MascotSampling.Frames(catalog.Animation("idle")));
            Assert.Equal(16, MascotSampling.Frames(catalog.Animation("wave")));
            Assert.Equal(0.5, MascotSampling.TimeOf(catalog.Animation("wave"), 15), 6);
        }

        [Fact]
        public void ViewWidensTheFrameToTheMarkupAspect()
        {
            // The asserted view fits this reading. Taken as fractions of the measured box, the
            // frame gives x = −1 + 0.25·2 = −0.5, w = 1, y = 0.5·4 = 2 and h = 2. Widening w to h
            // about its centre for the square 100×100 markup then gives x = −1 and w = 2.
            var measured = new MascotBox { X = -1, Y = 0, W = 2, H = 4 };
            var frame = new MascotFrame { X = 0.25, Y = 0.5, W = 0.5, H = 0.5 };
            var view = MascotSampling.View(measured, frame, 100, 100);
            Assert.Equal(-1, view.X, 6);
            Assert.Equal(2, view.W, 6);
            Assert.Equal(2, view.Y, 6);
            Assert.Equal(2, view.H, 6);
        }

        [Fact]
        public void OneShotRunsToItsEndAndReports()
        {
            var catalog = MascotJson.Read<MascotCatalog>(null, Catalog);
            var player = new MascotPlayer(catalog, MascotJson.Read<MascotConfig>(null, Config), MascotPresentation.FullBody);
            var done = 0;
            // An unknown name sets Failure and leaves the poster showing; done counts the
            // callbacks of both plays.
            player.Play("nope", () => done++);
            Assert.Equal("no animation nope", player.Failure);
            Assert.True(player.ShowsPoster);
            player.Play("wave", () => done++);
            // Twenty ticks of 0.05 s make 1 s, twice the wave's length; time stops at 0.5 and done
            // reaches 1 in total.
            for (var i = 0; i < 20; i++) player.Tick(0.05);
            Assert.Equal(1, done);
            Assert.Equal(0.5, player.Time, 6);
        }
    }
}
