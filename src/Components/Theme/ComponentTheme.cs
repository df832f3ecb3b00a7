/*
 * Holds the UXML templates for shared components, assigned in the Unity inspector.
 */
using UnityEngine;
using UnityEngine.UIElements;
using Lib.Behaviours;

namespace Components.Theme
{
    public class ComponentTheme : TuneBehaviour
    {
        [SerializeField] public VisualTreeAsset EmptyTemplate;
        [SerializeField] public VisualTreeAsset LabelTemplate;
        [SerializeField] public VisualTreeAsset ListTemplate;
        [SerializeField] public VisualTreeAsset SongCardTemplate;
        [SerializeField] public VisualTreeAsset WebPageSectionTemplate;
    }
}
