using System.Collections.Generic;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// Writes one family of pages from music facts. A generator that rewrites its pages replaces
    /// them on every run; the others only add pages that are not on disk yet.
    /// </summary>
    public interface IWebPageGenerator
    {
        string Name { get; }

        bool RewritesItsPages { get; }

        List<GeneratedWebPage> Generate(WebPageGeneratorContext context);
    }
}
