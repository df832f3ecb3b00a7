using UnityEngine.UIElements;

namespace Lib.Behaviours
{
    /// <summary>
    /// A piece of UI over one root element that renders its data and can be shown or hidden.
    /// </summary>
    public interface ITuneUi
    {
        VisualElement RootElement { get; }

        bool IsVisible { get; set; }

        void RenderData();
    }
}
