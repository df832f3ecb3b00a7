using System.Collections.Generic;
using System.Threading.Tasks;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// Writes the rewriter's ideas for file pages into their <c>_rewrite.md</c>.
    /// </summary>
    public interface IWebPageRewriter
    {
        /// <param name="pageId">One page to refresh, or null for every page.</param>
        /// <param name="pages">The pages the seed holds.</param>
        /// <returns>The pages rewritten.</returns>
        Task<List<WebPageContent>> RewriteWebContentIdeas(string pageId, List<WebPageContent> pages);
    }
}
