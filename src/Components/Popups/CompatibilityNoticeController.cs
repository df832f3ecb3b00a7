/*
 * Builds a notice view that stacks a reason label, an optional heading with one bulleted label per
 * unavailable feature, and a closing reminder inside Root. The footer row is built separately and
 * is never added to Root, so whoever shows the notice must place Footer itself. Its Continue
 * button calls OnContinue.
 */
using Veldetro.Core.Clients;
using Lib.Behaviours;
using System;
using UnityEngine.UIElements;

namespace Components.Popups
{
    /// <summary>Presents why this system is not fully supported, then the features it lacks, with a Continue button in its footer.</summary>
    public class CompatibilityNoticeController : TuneUiController
    {
        /// <summary>Runs when the footer's Continue button is clicked.</summary>
        public Action OnContinue { get; set; }

        /// <summary>The footer row holding the Continue button.</summary>
        public VisualElement Footer { get; }

        public CompatibilityNoticeController(IZ.Core.Contexts.IZContext context, CompatibilityNotice notice)
            : base(context, new VisualElement())
        {
            Root.AddToClassList("marginMd");

            var reason = new Label(notice.Reason);
            reason.AddToClassList("wrap-label");
            Root.Add(reason);

            // With an empty feature list the heading is skipped as well, so no "Not available"
            // title appears without items under it.
            if (notice.UnavailableFeatures.Count > 0)
            {
                var heading = new Label("Not available on this system:");
                heading.AddToClassList("marginTopSm");
                heading.AddToClassList("wrap-label");
                Root.Add(heading);
                foreach (string feature in notice.UnavailableFeatures)
                {
                    var item = new Label($"• {feature}");
                    item.AddToClassList("subtitle");
                    item.AddToClassList("wrap-label");
                    Root.Add(item);
                }
            }

            var reminder = new Label("Everything else works. Chordzy will remind you each time it starts on this system.");
            reminder.AddToClassList("marginTopSm");
            reminder.AddToClassList("wrap-label");
            Root.Add(reminder);

            Footer = new VisualElement { name = "compatibilityFooter" };
            Footer.AddToClassList("paddingSm");
            Footer.style.flexDirection = FlexDirection.Row;

            // This empty element grows to fill the row, which pushes the Continue button to the
            // right edge.
            Footer.Add(new VisualElement { style = { flexGrow = 1f } });
            var continueButton = new Button { name = "continue", text = "Continue" };
            continueButton.AddToClassList("primaryDarkBk");
            continueButton.AddToClassList("btnSm");
            // OnContinue is read at click time, so it can be assigned after construction; while it
            // is null the click does nothing.
            AddButtonCallback(continueButton, () => OnContinue?.Invoke());
            Footer.Add(continueButton);
        }
    }
}
