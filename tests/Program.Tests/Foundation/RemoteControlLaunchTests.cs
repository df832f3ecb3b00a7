/*
 * Checks RemoteControlLaunch.Parse over command-line arguments plus an environment lookup. A valid
 * port, token and environment parse into a launch, malformed or conflicting input throws
 * ArgumentException, and arguments without remote-control flags give null.
 */
using System;
using Veldetro.Core.Sitemap;
using Xunit;

namespace Program.Tests.Foundation
{
    public class RemoteControlLaunchTests
    {
        private static readonly string Token = new string('T', 32);

        /// <summary>
        /// A lookup that finds no variable, so the token can come only from the arguments.
        /// </summary>
        private static string NoEnvironment(string name) => null;

        [Fact]
        public void AcceptsPortTokenAndEnvironment()
        {
            var launch = RemoteControlLaunch.Parse(
                new[] { "-remoteControlPort", "8123", "-remoteControlToken", Token, "-remoteControlEnvironment", "production" },
                NoEnvironment);
            Assert.Equal(8123, launch.Port);
            Assert.Equal(Token, launch.Token);
            Assert.Equal("production", launch.Environment);
        }

        [Fact]
        public void TakesTokenFromEnvironment()
        {
            // The lookup answers only for the token variable, so the token is taken from the
            // environment and no environment name is set.
            var launch = RemoteControlLaunch.Parse(new[] { "-remoteControlPort", "8123" },
                name => name == RemoteControlLaunch.TokenEnvironmentVariable ? Token : null);
            Assert.Equal(Token, launch.Token);
            Assert.Null(launch.Environment);
        }

        [Theory]
        [InlineData("80", "ok")]
        [InlineData("8123", "short")]
        [InlineData("8123", "bad!")]
        [InlineData("8123", "duplicate")]
        [InlineData("8123", "incomplete")]
        [InlineData("8123", "environment")]
        public void RefusesBadLaunches(string port, string kind)
        {
            // "short" is 31 characters; "bad!" keeps 32 characters but ends in '!', so it is
            // refused for its content rather than its length.
            var token = kind switch
            {
                "short" => new string('T', 31),
                "bad!" => new string('T', 31) + "!",
                _ => Token,
            };
            // "duplicate" repeats the port flag, "incomplete" ends on a flag with no value, and
            // "environment" names qa; the remaining cases pass only port and token, so the "ok"
            // case with port 80 is refused for its port.
            var args = kind switch
            {
                "duplicate" => new[] { "-remoteControlPort", port, "-remoteControlPort", port, "-remoteControlToken", token },
                "incomplete" => new[] { "-remoteControlToken", token, "-remoteControlPort" },
                "environment" => new[] { "-remoteControlPort", port, "-remoteControlToken", token, "-remoteControlEnvironment", "qa" },
                _ => new[] { "-remoteControlPort", port, "-remoteControlToken", token },
            };
            Assert.Throws<ArgumentException>(() => RemoteControlLaunch.Parse(args, NoEnvironment));
        }

        [Fact]
        public void RefusesTokenFromBothArgumentsAndEnvironment()
        {
            // A token given in both the arguments and the environment is refused, rather than one
            // source winning.
            Assert.Throws<ArgumentException>(() => RemoteControlLaunch.Parse(
                new[] { "-remoteControlPort", "8123", "-remoteControlToken", Token }, _ => Token));
        }

        [Fact]
        public void NoFlagsIsNoLaunch()
        {
            Assert.Null(RemoteControlLaunch.Parse(new[] { "-batchmode" }, NoEnvironment));
            // A port without a token or environment is not a smoke launch, and the check answers
            // false instead of throwing.
            Assert.False(RemoteControlLaunch.IsSmokeLaunch(new[] { "-remoteControlPort", "1" }, "production"));
        }
    }
}
