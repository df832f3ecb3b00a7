using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Veldetro.Core.Text;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>One piece of the diff, as the console renders it: <see cref="Kind"/> colours the
    /// text, the text is shown verbatim, whitespace included.</summary>
    public class WebPageDiffSegment
    {
        public SequenceEditKind Kind { get; set; }
        public string Text { get; set; } = "";

        public override string ToString() => $"{Kind}:{Text}";
    }

    /// <summary>
    /// A text diff with word granularity: blocks are compared first, and the words inside the
    /// blocks that changed.
    /// </summary>
    public static class WebPageTextDiff
    {
        public static List<WebPageDiffSegment> Compare(string before, string after)
        {
            var ret = new List<WebPageDiffSegment>();
            string left = before ?? "";
            string right = after ?? "";
            // Identical texts give a single Same segment, or no segments at all when both are
            // empty, since Add drops empty text.
            if (left == right)
            {
                Add(ret, SequenceEditKind.Same, left);
                return ret;
            }

            // Whole blocks first, and words inside a block where it changed.
            List<string> lb = Blocks(left), lr = Blocks(right);
            // Block-level diff first; only runs of changed blocks go on to the word-level diff.
            List<SequenceEdit> edits = SequenceDiff.Compute(lb, lr, System.StringComparer.Ordinal);
            for (int i = 0; i < edits.Count;)
            {
                if (edits[i].Kind == SequenceEditKind.Same)
                {
                    // The left block is used for Same, because the two sides are equal under
                    // ordinal comparison.
                    Add(ret, SequenceEditKind.Same, lb[edits[i++].Left.Value]);
                    continue;
                }
                var removed = new StringBuilder();
                var added = new StringBuilder();
                // Removed and added blocks are joined across the whole changed run, so a rewritten
                // paragraph is diffed word by word instead of appearing as whole-block
                // replacements.
                while (i < edits.Count && edits[i].Kind != SequenceEditKind.Same)
                {
                    if (edits[i].Kind == SequenceEditKind.Removed) removed.Append(lb[edits[i].Left.Value]);
                    else added.Append(lr[edits[i].Right.Value]);
                    i++;
                }
                CompareWords(ret, removed.ToString(), added.ToString());
            }
            return ret;
        }

        /// <summary>
        /// <see cref="SequenceDiff"/> is quadratic in time and space. Common prefixes and suffixes
        /// are trimmed first; whatever middle still exceeds this is shown as one removal and one
        /// addition rather than refused.
        /// </summary>
        public const int MaxCells = 250 * 1000;

        /// <summary>
        /// Computed as long so that large counts cannot overflow int before the comparison, e.g.
        /// 600×500 = 300000 exceeds 250000.
        /// </summary>
        public static bool WithinBound(int leftTokens, int rightTokens)
            => (long)leftTokens * rightTokens <= MaxCells;

        private static void CompareWords(List<WebPageDiffSegment> ret, string left, string right)
        {
            List<string> lw = Words(left), rw = Words(right);
            int prefix = 0;
            while (prefix < lw.Count && prefix < rw.Count && string.Equals(lw[prefix], rw[prefix], System.StringComparison.Ordinal)) prefix++;
            int suffix = 0;
            // The suffix is limited to what the prefix left over, so the two never overlap when
            // one side is contained in the other.
            while (suffix < lw.Count - prefix && suffix < rw.Count - prefix
                   && string.Equals(lw[lw.Count - 1 - suffix], rw[rw.Count - 1 - suffix], System.StringComparison.Ordinal)) suffix++;
            for (int i = 0; i < prefix; i++) Add(ret, SequenceEditKind.Same, lw[i]);
            var lm = lw.GetRange(prefix, lw.Count - prefix - suffix);
            var rm = rw.GetRange(prefix, rw.Count - prefix - suffix);
            // Beyond the bound, the middle is shown as one removal and one addition instead of
            // being diffed.
            if (!WithinBound(lm.Count, rm.Count))
            {
                Add(ret, SequenceEditKind.Removed, string.Concat(lm));
                Add(ret, SequenceEditKind.Added, string.Concat(rm));
            }
            else
            {
                foreach (SequenceEdit edit in SequenceDiff.Compute(lm, rm, System.StringComparer.Ordinal))
                {
                    if (edit.Kind == SequenceEditKind.Added) Add(ret, edit.Kind, rm[edit.Right.Value]);
                    else Add(ret, edit.Kind, lm[edit.Left.Value]);
                }
            }
            // The suffix words are equal on both sides, so taking them from the left matches the
            // right.
            for (int i = lw.Count - suffix; i < lw.Count; i++) Add(ret, SequenceEditKind.Same, lw[i]);
        }

        /// <summary>Runs of blank lines. The group is captured, so splitting keeps the separators
        /// and the blocks still add up to the whole text.</summary>
        private static readonly Regex BlankLines = new Regex(@"(\r?\n[ \t]*\r?\n(?:[ \t]*\r?\n)*)", RegexOptions.Compiled);

        private static List<string> Blocks(string text)
        {
            var ret = new List<string>();
            foreach (string block in BlankLines.Split(text))
            {
                // Split can yield empty strings at the edges; dropping them keeps SequenceDiff
                // from aligning empty blocks.
                if (block.Length > 0) ret.Add(block);
            }
            return ret;
        }

        /// <summary>
        /// Whitespace runs are tokens too, so concatenating the tokens rebuilds the text exactly
        /// and spacing changes show up in the diff.
        /// </summary>
        private static readonly Regex Tokens = new Regex(@"\s+|\S+", RegexOptions.Compiled);

        private static List<string> Words(string text)
        {
            var ret = new List<string>();
            MatchCollection matches = Tokens.Matches(text);
            foreach (Match match in matches) ret.Add(match.Value);
            return ret;
        }

        private static void Add(List<WebPageDiffSegment> ret, SequenceEditKind kind, string text)
        {
            // Empty text is dropped, and adjacent pieces of the same kind merge, so segments
            // alternate in kind.
            if (text.Length == 0) return;
            if (ret.Count > 0 && ret[ret.Count - 1].Kind == kind)
                ret[ret.Count - 1].Text += text;
            else
                ret.Add(new WebPageDiffSegment { Kind = kind, Text = text });
        }
    }
}
