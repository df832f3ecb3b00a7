using System;
using Markdig;
using Markdig.Renderers;
using Markdig.Renderers.Html;
using Markdig.Renderers.Html.Inlines;
using Markdig.Syntax.Inlines;

namespace Veldetro.Core.WebPages.MarkDig
{
    /// <summary>Markdown-to-HTML for social reply drafts.</summary>
    public static class SocialDraftMarkdown
    {
        /// <summary>
        /// Built once and shared by every call to PreviewHtml.
        /// </summary>
        private static readonly MarkdownPipeline Pipeline =
            new MarkdownPipelineBuilder()
                .DisableHtml()
                .Use(new HttpsOnlyLinkExtension())
                .Build();

        private sealed class HttpsOnlyLinkExtension : IMarkdownExtension
        {
            public void Setup(MarkdownPipelineBuilder pipeline)
            {
            }

            public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
            {
                if (renderer is not HtmlRenderer html)
                {
                    return;
                }

                // FindExact matches only the default renderer type, so a subclass added by another
                // extension is left in place.
                var existing = html.ObjectRenderers.FindExact<LinkInlineRenderer>();
                if (existing is not null)
                {
                    html.ObjectRenderers.Remove(existing);
                }

                // Added at the end after removal. With the default removed, this is the renderer
                // left to handle LinkInline.
                html.ObjectRenderers.Add(new HttpsOnlyLinkRenderer());

                var existingAutolink = html.ObjectRenderers.FindExact<AutolinkInlineRenderer>();
                if (existingAutolink is not null)
                {
                    html.ObjectRenderers.Remove(existingAutolink);
                }

                html.ObjectRenderers.Add(new HttpsOnlyAutolinkRenderer());
            }
        }

        private sealed class HttpsOnlyLinkRenderer : LinkInlineRenderer
        {
            protected override void Write(HtmlRenderer renderer, LinkInline link)
            {
                var url = link.GetDynamicUrl?.Invoke() ?? link.Url ?? "";
                if (!IsHttpsUrl(url))
                {
                    // A rejected link keeps its visible text, including nested formatting or
                    // images, but loses the anchor.
                    renderer.WriteChildren(link);
                    return;
                }

                link.GetAttributes().AddProperty("target", "_blank");
                link.GetAttributes().AddProperty("rel", "noopener noreferrer");
                base.Write(renderer, link);
            }
        }

        private sealed class HttpsOnlyAutolinkRenderer : AutolinkInlineRenderer
        {
            protected override void Write(HtmlRenderer renderer, AutolinkInline link)
            {
                // Email autolinks are always written as plain text, even though they are valid
                // autolinks.
                if (link.IsEmail || !IsHttpsUrl(link.Url))
                {
                    // An autolink that is not https is written as plain text without an anchor.
                    renderer.WriteEscape(link.Url);
                    return;
                }

                link.GetAttributes().AddProperty("target", "_blank");
                link.GetAttributes().AddProperty("rel", "noopener noreferrer");
                base.Write(renderer, link);
            }
        }

        /// <summary>Full preview HTML.</summary>
        public static string PreviewHtml(string markdown)
        {
            // Null, empty or whitespace-only input returns "" without running the pipeline.
            if (string.IsNullOrWhiteSpace(markdown))
            {
                return "";
            }

            return Markdown.ToHtml(markdown, Pipeline);
        }

        public static bool IsHttpsUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }

            return Uri.TryCreate(url.Trim(), UriKind.Absolute, out var u) &&
                   u.Scheme == Uri.UriSchemeHttps &&
                   !string.IsNullOrWhiteSpace(u.Host);
        }

        public static bool IsRedditReplyUrl(string url)
        {
            if (!IsHttpsUrl(url))
            {
                return false;
            }

            // Safe to construct directly, because IsHttpsUrl has already confirmed that the
            // trimmed string parses as absolute.
            var uri = new Uri(url.Trim());
            // The match is exact apart from case, so "reddit.com" or "old.reddit.com" is rejected.
            if (!uri.Host.Equals("www.reddit.com", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var path = uri.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
            return path.Length >= 4 &&
                   path[0].Equals("r", StringComparison.OrdinalIgnoreCase) &&
                   path[2].Equals("comments", StringComparison.OrdinalIgnoreCase) &&
                   path[1].Length > 0 &&
                   path[3].Length > 0;
        }
    }
}
