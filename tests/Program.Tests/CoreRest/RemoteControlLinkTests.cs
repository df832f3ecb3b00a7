/*
 * Checks that RemoteControlLink.Parse turns a remote-control path with its query into a request,
 * or into null plus a reason for the rejection.
 */
using Veldetro.Core.Sitemap;
using Xunit;
using static Veldetro.Core.Sitemap.RemoteControlLink;

namespace Program.Tests.CoreRest
{
    public class RemoteControlLinkTests
    {
        [Fact]
        public void AcceptsAPressAPageAndATreeRequest()
        {
            var press = Parse("remote-control/press?button=playButton", out var rejection);
            Assert.Null(rejection);
            Assert.Equal(Actions.Press, press.Action);
            Assert.Equal("playButton", press.ButtonName);

            // A key parameter selects a pitch, and hold gives the press length in milliseconds.
            var key = Parse("remote-control/press?key=C4&hold=200", out _);
            Assert.Equal(KeyChoices.Pitch, key.KeyChoice);
            Assert.NotNull(key.Pitch);
            Assert.Equal(200, key.HoldMilliseconds);

            Assert.Equal(PageChoices.Prev, Parse("remote-control/page?to=prev", out _).PageTo);

            // The "Remote-Control" prefix matches in a different case.
            var tree = Parse("Remote-Control/tree?doc=InfiniteScroll&max=50&hidden=true", out _);
            Assert.Equal(Actions.Tree, tree.Action);
            Assert.Equal("InfiniteScroll", tree.TreeDoc);
            Assert.Equal(50, tree.TreeMax);
            Assert.True(tree.TreeIncludeHidden);
            // Without max, a tree request uses DefaultTreeMax.
            Assert.Equal(DefaultTreeMax, Parse("remote-control/tree", out _).TreeMax);
        }

        /// <summary>
        /// The rows cover a missing button, a name with a space, an unknown parameter, a zero max,
        /// an unknown action with a valid key, an unknown action alone, and a path outside
        /// remote-control.
        /// </summary>
        [Theory]
        [InlineData("remote-control/press")]
        [InlineData("remote-control/press?button=a b")]
        [InlineData("remote-control/press?button=x&bogus=1")]
        [InlineData("remote-control/tree?max=0")]
        [InlineData("remote-control/midi?key=C4")]
        [InlineData("remote-control/nope")]
        [InlineData("about")]
        public void RefusesAMalformedRequestWithItsReason(string path)
        {
            Assert.Null(Parse(path, out var rejection));
            // Every null result comes with a non-empty reason.
            Assert.False(string.IsNullOrEmpty(rejection));
        }
    }
}
