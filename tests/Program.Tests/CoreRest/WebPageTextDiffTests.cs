/*
 * Checks that WebPageTextDiff.Compare splits two texts into kept, added and removed segments that
 * rebuild each side and confine a change to the words that differ.
 */
using System.Linq;
using Veldetro.Core.Text;
using Veldetro.Core.WebPages.Editing;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class WebPageTextDiffTests
    {
        [Fact]
        public void AChangedWordIsOneRemovalAndOneAdditionInsideTheBlock()
        {
            const string before = "Intro stays.\n\nThe cat sat on the mat.";
            const string after = "Intro stays.\n\nThe dog sat on the mat.";
            var segments = WebPageTextDiff.Compare(before, after);

            // Kept and removed segments rebuild the old text, and kept and added segments rebuild
            // the new one.
            Assert.Equal(before, string.Concat(segments.Where(s => s.Kind != SequenceEditKind.Added).Select(s => s.Text)));
            Assert.Equal(after, string.Concat(segments.Where(s => s.Kind != SequenceEditKind.Removed).Select(s => s.Text)));
            // Trim is needed because a changed segment may carry the spaces next to the word.
            Assert.Equal("cat", Assert.Single(segments, s => s.Kind == SequenceEditKind.Removed).Text.Trim());
            Assert.Equal("dog", Assert.Single(segments, s => s.Kind == SequenceEditKind.Added).Text.Trim());
            // Two empty texts give no segments.
            Assert.Empty(WebPageTextDiff.Compare("", ""));
        }
    }
}
