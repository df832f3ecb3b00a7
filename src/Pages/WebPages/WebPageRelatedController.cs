/*
 * Shows related pages as one markdown bullet list under a heading that the constructor adds once.
 * Each RenderData call discards the previous markdown element and builds a new one from all
 * current items, so the list stays a single block after the heading.
 */
using System.Linq;
using BrewedInk.MarkdownSupport;
using Lib.Behaviours;
using Veldetro.Core.WebPages;
using UnityEngine.UIElements;

namespace Pages.WebPages
{
    public class WebPageRelatedController : TuneUiItemsController<WebPageRelated, VisualElement>
    {
        private MarkdownVisualElement _markdown;
        private readonly WebPageController _webPageController;

        public WebPageRelatedController(WebPageController webPage, VisualElement root, string heading) : base(webPage.Context, root)
        {
            _webPageController = webPage;
            var h = new Label(heading);
            h.AddToClassList("h4");
            h.AddToClassList("marginBottomSm");
            Root.Add(h);
        }

        /// <summary>
        /// Builds one bullet linking the title to the other page's id, such as "- [Scales](42):
        /// Basics", or "- [Scales](42)" when the preview is blank.
        /// </summary>
        private string RenderAsMarkdown(WebPageRelated related)
        {
            return @$"- [{related.Title}]({related.OtherId})" +
                   (string.IsNullOrWhiteSpace(related.Preview) ? @$"" : @$": {related.Preview}");
        }

        public override void RenderData()
        {
            base.RenderData();

            // Null on the first render; afterwards removing the old list keeps repeated renders
            // from stacking copies.
            if (_markdown != null)
            {
                _markdown.RemoveFromHierarchy();
            }

            _markdown = _webPageController.CreateMarkdown(string.Join("\n", Items.Select(RenderAsMarkdown).ToList()));
            Root.Add(_markdown);
        }
    }
}
