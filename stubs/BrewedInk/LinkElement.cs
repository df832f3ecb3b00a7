// Stand-in for BrewedInk's LinkElement: a clickable link run of a markdown document, with an inventory of the links shown.
using System.Collections.Generic;
using UnityEngine.UIElements;

namespace BrewedInk.MarkdownSupport
{
    public class LinkElement : TextElement
    {
        private static readonly List<LinkElement> Attached = new List<LinkElement>();

        public MarkdownLinkUri Uri { get; }

        public LinkElement(string title, MarkdownLinkUri uri, MarkdownVisualElement document)
        {
            text = title;
            Uri = uri;
            AddToClassList("markdown-link");
            RegisterCallback<AttachToPanelEvent>(_ => Attached.Add(this));
            RegisterCallback<DetachFromPanelEvent>(_ => Attached.Remove(this));
            RegisterCallback<ClickEvent>(e =>
            {
                e.StopPropagation();
                document.OnClickedUri?.Invoke(Uri);
            });
        }

        /// <summary>
        /// Every link on a panel and displayed, with its title and what is wrong with it (null when
        /// nothing is).
        /// </summary>
        public static List<(string title, string fault)> InspectShown()
        {
            var reports = new List<(string title, string fault)>();
            foreach (var link in Attached)
            {
                if (link.panel == null || !IsDisplayed(link)) continue;
                reports.Add((link.text, Fault(link)));
            }

            return reports;
        }

        private static bool IsDisplayed(VisualElement element)
        {
            for (var e = element; e != null; e = e.parent)
                if (e.resolvedStyle.display == DisplayStyle.None || e.resolvedStyle.visibility == Visibility.Hidden)
                    return false;
            return true;
        }

        private static string Fault(LinkElement link)
        {
            if (string.IsNullOrWhiteSpace(link.Uri?.qualifiedLink)) return "the link has no target";
            if (string.IsNullOrWhiteSpace(link.text)) return "the link has no title";
            if (link.pickingMode != PickingMode.Position) return "the link cannot be clicked";
            if (link.Uri.type == MarkdownLinkType.Url && !link.Uri.qualifiedLink.StartsWith("http", System.StringComparison.OrdinalIgnoreCase)
                && !link.Uri.qualifiedLink.StartsWith("mailto:", System.StringComparison.OrdinalIgnoreCase))
                return "the link's scheme is not http, https or mailto";
            return null;
        }
    }
}
