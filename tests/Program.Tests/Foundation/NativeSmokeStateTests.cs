/*
 * Checks NativeSmokeState in two ways: preferences saved in a smoke launch's state directory read
 * back after reopening, and a state directory without a matching smoke launch is refused.
 */
using System;
using System.IO;
using Veldetro.Core.Sitemap;
using Xunit;

namespace Program.Tests.Foundation
{
    public class NativeSmokeStateTests
    {
        /// <summary>
        /// Forty characters, longer than the 31-character token that RemoteControlLaunchTests shows
        /// being refused.
        /// </summary>
        private static readonly string Token = new string('a', 40);

        [Fact]
        public void PreferencesSurviveSaveAndReopen()
        {
            // A fresh directory for each run, removed in the finally block.
            var dir = Path.Combine(Path.GetTempPath(), "smoke-" + Guid.NewGuid().ToString("N"));
            var args = new[]
            {
                "-remoteControlPort", "5055", "-remoteControlToken", Token,
                "-remoteControlEnvironment", "development", "-remoteControlStateDirectory", dir,
            };
            try
            {
                var state = NativeSmokeState.Open(args, "development");
                state.Set("volume", "0.5");
                state.Set("gone", "x");
                state.Delete("gone");
                state.Save();

                var reopened = NativeSmokeState.Open(args, "development");
                Assert.Equal("0.5", reopened.Get("volume"));
                Assert.False(reopened.Contains("gone"));
                // A missing key reads back as an empty string, not null.
                Assert.Equal("", reopened.Get("gone"));
                // Only the surviving key is written to disk, as compact JSON.
                Assert.Equal("{\"volume\":\"0.5\"}", File.ReadAllText(Path.Combine(dir, "preferences.json")));
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void StateDirectoryNeedsMatchingSmokeLaunch()
        {
            var args = new[] { "-remoteControlStateDirectory", Path.GetTempPath() };
            // The state-directory flag alone, with no port, token or development environment,
            // throws; no flags at all yields null.
            Assert.Throws<ArgumentException>(() => NativeSmokeState.Open(args, "production"));
            Assert.Null(NativeSmokeState.Open(Array.Empty<string>(), "production"));
        }
    }
}
