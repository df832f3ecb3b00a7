/*
 * Builds the "Music display" dropdown, with a status line and a retry button, and keeps them in
 * step with the account's music display state. Picking an entry asks the account client to save
 * the choice. While the element is attached to a panel, the state's Changed event redraws the
 * controls through Sync.
 */
using Lib;
using Lib.UI;
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Client;
using Veldetro.Core.Engraving;
using UnityEngine.UIElements;

namespace Pages.Play.Prompts
{
    /// <summary>
    /// The music display picker, built by code.
    /// </summary>
    public static class MusicDisplayControls
    {
        public static VisualElement Create(string name)
        {
            var display = new VisualElement { name = name };
            display.AddToClassList("marginTopMd");
            var requests = new AccountCardClient(TuneUnity.Singleton);
            var state = requests.MusicDisplay;
            // The dropdown entries are the labels of MusicDisplay.Choices, in that order.
            var labels = MusicDisplay.Choices.Select(c => MusicDisplay.Label(c)).ToList();

            var field = new DropdownField("Music display", labels, 0) { name = "musicDisplay" };
            var status = new Label { name = "musicDisplayStatus" };
            status.AddToClassList("subtitle");
            var retry = new Button { name = "retryMusicDisplay", text = "Retry" };

            void Sync()
            {
                // Set without notify, so showing the stored value does not fire the change
                // callback and save it again.
                field.SetValueWithoutNotify(MusicDisplay.Label(state.Current));
                status.text = state.Status == MusicDisplayStatus.Saving
                    ? "Saving…"
                    : state.Message ?? "";
                // The retry button shows only while the state allows a retry.
                VisualElements.SetDisplayHidden(retry, !state.CanRetry);
            }

            field.RegisterValueChangedCallback(e =>
            {
                // A label that maps to no choice is ignored.
                if (MusicDisplay.FromLabel(e.newValue) is { } choice) Choose(requests, choice).Forget();
            });
            retry.clicked += () => state.Retry().Forget();
            // Subscribing on attach and unsubscribing on detach keeps the handler from outliving
            // the panel. Attaching also resyncs, in case the state changed while the element was
            // detached.
            display.RegisterCallback<AttachToPanelEvent>(_ =>
            {
                state.Changed += Sync;
                Sync();
            });
            display.RegisterCallback<DetachFromPanelEvent>(_ => state.Changed -= Sync);

            display.Add(field);
            display.Add(status);
            display.Add(retry);
            // Sets the initial values before the element is first attached, replacing the
            // dropdown's default index 0.
            Sync();
            return display;
        }

        /// <summary>
        /// A refused choice is logged here rather than rethrown out of Unity's
        /// event loop.
        /// </summary>
        private static async UniTask Choose(AccountCardClient requests, EngravingVisualization value)
        {
            try
            {
                await requests.ChooseMusicDisplay(value);
            }
            catch (Exception ex)
            {
                TuneUnity.Singleton.Log.Warning(
                    "[PLAY] music display {value} was not chosen: {why}",
                    MusicDisplay.Slug(value),
                    ex.Message);
            }
        }
    }
}
