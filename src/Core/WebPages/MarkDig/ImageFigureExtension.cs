/*
 * Adds a Markdig extension that renders Markdown images as HTML figure elements with lazy loading,
 * optional width and height taken from a URL fragment, and a caption from the image title. Setup
 * swaps the HTML renderer's link renderers for a private subclass, which hands ordinary links to
 * an ExternalLinkRenderer and writes images itself. ParseImageUrl is public, so the fragment
 * syntax can also be parsed outside rendering.
 */
using System.Linq;
using Markdig;
using Markdig.Renderers;
using Markdig.Renderers.Html.Inlines;
using Markdig.Syntax.Inlines;

namespace Veldetro.Core.WebPages.MarkDig
{
    public class ImageFigureExtension : IMarkdownExtension
    {
        public void Setup(MarkdownPipelineBuilder pipeline)
        {
        }

        public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
        {
            if (renderer is not HtmlRenderer htmlRenderer)
            {
                return;
            }

            // OfType also matches subclasses, so every link renderer of any derived type is
            // removed, not only the default one.
            var existing = htmlRenderer.ObjectRenderers.OfType<LinkInlineRenderer>().ToList();
            foreach (var e in existing)
            {
                htmlRenderer.ObjectRenderers.Remove(e);
            }

            // Inserted at index 0 so this renderer is found before any later renderer that also
            // accepts LinkInline.
            htmlRenderer.ObjectRenderers.Insert(0, new FigureLinkInlineRenderer());
        }

        /// <summary>Fragment after the last <c>#</c>, e.g. <c>![cap](url#960x540)</c> for dynamic image dimensions.</summary>
        public static (string url, int? widthPx, int? heightPx) ParseImageUrl(string url)
        {
            // Only the text after the last '#' counts, so "a.png#top#960x540" parses as 960x540
            // and keeps "a.png#top" as the URL.
            var hashIdx = url.LastIndexOf('#');
            if (hashIdx < 0)
            {
                return (url, null, null);
            }

            var hash = url.Substring(hashIdx + 1);
            var xIdx = hash.IndexOf('x');
            // xIdx <= 0 rejects "#x540" as well as fragments with no 'x'. For "pic.png#960x540"
            // this gives ("pic.png", 960, 540). For "pic.png#abc" or "#0x5", the full URL comes
            // back unchanged with no size.
            if (xIdx <= 0 ||
                !int.TryParse(hash.Substring(0, xIdx), out var w) ||
                !int.TryParse(hash.Substring(xIdx + 1), out var h) ||
                w <= 0 ||
                h <= 0)
            {
                return (url, null, null);
            }

            return (url.Substring(0, hashIdx), w, h);
        }

        private class FigureLinkInlineRenderer : LinkInlineRenderer
        {
            private readonly IMarkdownObjectRenderer _links = new ExternalLinkRenderer();

            protected override void Write(HtmlRenderer renderer, LinkInline link)
            {
                if (!link.IsImage)
                {
                    _links.Write(renderer, link);
                    return;
                }

                var rawUrl = link.GetDynamicUrl?.Invoke() ?? link.Url ?? "";
                var (imageUrl, wPx, hPx) = ParseImageUrl(rawUrl);
                // When the URL check fails, no img is written and only the escaped alt text
                // appears.
                if (!Editing.WebPageMarkdownSafety.IsAllowedHref(imageUrl))
                {
                    renderer.WriteEscape(((link.FirstChild as LiteralInline)?.Content.ToString()) ?? "");
                    return;
                }

                // Alt text is taken only when the first child is a literal, so an image whose
                // label starts with emphasis or code gets an empty alt.
                var alt = (link.FirstChild as LiteralInline)?.Content.ToString() ?? "";
                var caption = string.IsNullOrWhiteSpace(link.Title) ? null : link.Title;

                renderer.Write("<figure class=\"content-figure\"><img src=\"");
                renderer.WriteEscapeUrl(imageUrl);
                renderer.Write("\" alt=\"");
                renderer.WriteEscape(alt);
                renderer.Write("\" loading=\"lazy\" decoding=\"async\"");
                if (wPx is { } iw && hPx is { } ih)
                {
                    renderer.Write(" width=\"").Write(iw.ToString())
                        .Write("\" height=\"").Write(ih.ToString()).Write("\"");
                }

                renderer.Write(" />");
                if (caption != null)
                {
                    renderer.Write("<figcaption>");
                    renderer.WriteEscape(caption);
                    renderer.Write("</figcaption>");
                }

                renderer.Write("</figure>");
            }
        }
    }
}
