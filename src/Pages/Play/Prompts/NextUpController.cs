/*
 * Shows what to play next after an attempt, drawn from an AttemptRecommendationClient. Draw
 * rebuilds the whole root every time the client raises Changed, showing loading text, any error,
 * the pick and its reason. A click claims the recommendation, records an analytics event, notifies
 * OnOpened and follows the recommendation's deep link. Dispose unsubscribes from the client.
 */
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Veldetro.Client;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Engagement;
using IZ.Core.Contexts;

namespace Pages.Play.Prompts
{
    /// <summary>
    /// The next step after an attempt: one button that opens the recommended
    /// piece, with the reason it came next beneath it.
    /// </summary>
    public class NextUpController : TuneUiController
    {
        private readonly AttemptRecommendationClient _state;

        public System.Action OnOpened { get; set; }

        public NextUpController(
            IZ.Core.Contexts.IZContext context,
            AttemptRecommendationClient state)
            : base(context, new UnityEngine.UIElements.VisualElement())
        {
            _state = state;
            Root.AddToClassList("marginMd");
            _state.Changed += Draw;
            Draw();
        }

        private void Draw()
        {
            Root.Clear();
            // A closed panel draws nothing at all.
            if (_state.Closed) return;
            // Loading, error and pick are not exclusive; whichever are present are drawn in that
            // order.
            if (_state.Loading)
                Root.Add(new UnityEngine.UIElements.Label("Loading next up…"));
            if (_state.Error != null)
            {
                Root.Add(new UnityEngine.UIElements.Label(_state.Error));
                Root.Add(new UnityEngine.UIElements.Button(() => _state.Retry().Forget()) { text = "Retry" });
                Root.Add(new UnityEngine.UIElements.Button(_state.Close) { text = "Close" });
            }
            var pick = _state.Pick;
            if (pick == null) return;
            var button = new UnityEngine.UIElements.Button { text = "Next: " + pick.Title };
            button.AddToClassList("marginTopSm");
            button.clicked += () =>
            {
                // ClaimOpen gives null when there is nothing to open, and then the click does
                // nothing.
                if (_state.ClaimOpen() is { } opened) Open(opened);
            };
            Root.Add(button);
            // The reason label is added only when there is text for it.
            if (string.IsNullOrWhiteSpace(pick.Reason)) return;
            var reason = new UnityEngine.UIElements.Label(pick.Reason);
            reason.AddToClassList("subtitle");
            reason.AddToClassList("wrap-label");
            Root.Add(reason);
        }

        public override void Dispose()
        {
            // Without this, the client would keep calling Draw on a disposed controller.
            _state.Changed -= Draw;
            base.Dispose();
        }

        private void Open(Recommendation rec)
        {
            // The click is the engagement this measures.
            TuneAnalytics.Emit("content_open", new ContentOpenParams
            {
                ContentType = rec.Kind.ToString(),
                ContentId = rec.ContentId,
                Source = "recommendation",
                Slot = rec.Slot,
                PolicyVersion = rec.PolicyVersion
            });
            // OnOpened runs before navigation, and also runs when the link cannot be opened.
            OnOpened?.Invoke();
            if (TuneDeepLink.FromPath(Context, rec.Path) is { } link)
                Navigator.OpenDeepLink(link);
            else
                Log.Warning(
                    "[NEXT] recommendation {id} has an unopenable path {path}",
                    rec.ContentId,
                    rec.Path);
        }
    }
}
