using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// Told which pages were just published from their files, e.g. to tell search engines.
    /// </summary>
    public interface IWebPagePublisher
    {
        Task OnPublished(IZContext context, List<string> pageIds);
    }
}
