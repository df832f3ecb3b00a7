using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.WebPages.Generators
{
    public static partial class KeywordAssigner
    {
        /// <summary>
        /// The query of a keyword line, without its ":volume" tail.
        /// </summary>
        public static string KeywordOf(string line)
        {
            var text = (line ?? string.Empty).Trim();
            var colon = text.LastIndexOf(':');
            return colon > 0 && int.TryParse(text.Substring(colon + 1).Trim(), out _)
                ? text.Substring(0, colon).Trim()
                : text;
        }

        /// <summary>
        /// A question about the page: once its question words are set aside, what is left of the
        /// query matches the page the way <see cref="Matches"/> does.
        /// </summary>
        public static bool MatchesRelated(string keyword, string pageId, string title)
        {
            if (string.IsNullOrWhiteSpace(keyword) || keyword.Contains('"'))
                return false;
            var tokens = Tokens(keyword);
            if (!tokens.Overlaps(QuestionWords))
                return false;
            tokens.ExceptWith(QuestionWords);
            if (tokens.Count == 0)
                return false;
            var pageTokens = PageTokens(pageId, title);
            if (!DistinctiveWordsAgree(tokens, pageTokens))
                return false;
            var shared = tokens.Count(pageTokens.Contains);
            return shared == tokens.Count ||
                (tokens.Count >= 3 && shared >= tokens.Count - 1);
        }
    }
}
