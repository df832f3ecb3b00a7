using System;
using System.Collections.Generic;
using Markdig;
using Markdig.Syntax.Inlines;
using Markdig.Renderers;
using Markdig.Renderers.Html;
using Markdig.Renderers.Html.Inlines;

namespace Veldetro.Core.WebPages.MarkDig
{
    /// <summary>
    /// Replaces the default Markdig link renderer with one that adds
    /// <c>target="_blank" rel="noopener noreferrer"</c> to external links.
    /// </summary>
    public sealed class ExternalLinkExtension : IMarkdownExtension
    {
        public void Setup(MarkdownPipelineBuilder pipeline)
        {
            // No custom builder needed — the work happens at render time below.
        }

        /// <summary>
        /// Only HTML rendering is changed; other renderers keep their default link output.
        /// </summary>
        public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
        {
            if (renderer is HtmlRenderer htmlRenderer)
            {
                // FindExact matches the exact type (not subclasses).
                // Remove the default renderer, then add ours in its place.
                var defaultLink = htmlRenderer.ObjectRenderers.FindExact<LinkInlineRenderer>();
                if (defaultLink != null)
                {
                    htmlRenderer.ObjectRenderers.Remove(defaultLink);
                }

                // Added after the default is removed, so exactly one link renderer handles links.
                htmlRenderer.ObjectRenderers.Add(new ExternalLinkRenderer());
            }
        }
    }

    /// <summary>
    /// A link renderer that adds <c>target="_blank"</c> and
    /// <c>rel="noopener noreferrer"</c> to external (http/https) links.
    /// </summary>
    public sealed class ExternalLinkRenderer : LinkInlineRenderer
    {
        protected override void Write(HtmlRenderer renderer, LinkInline link)
        {
            // A dynamic URL, when present, wins over the parsed one, so the check sees the URL
            // that will actually be written.
            var url = link.GetDynamicUrl?.Invoke() ?? link.Url ?? "";
            if (!Veldetro.Core.WebPages.Editing.WebPageMarkdownSafety.IsAllowedHref(url))
            {
                // A disallowed href drops the anchor and keeps only the link text.
                renderer.WriteChildren(link);
                return;
            }

            // Only absolute http and https links open in a new tab. noopener stops the new page
            // from reaching this window, and noreferrer withholds the referrer.
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                link.GetAttributes().AddProperty("target", "_blank");
                link.GetAttributes().AddProperty("rel", "noopener noreferrer");
            }

            base.Write(renderer, link);
        }
    }
}
