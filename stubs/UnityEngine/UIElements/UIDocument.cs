// Stands in for Unity UI Toolkit's UIDocument (a MonoBehaviour whose root element, built anew from its visualTreeAsset each time it is enabled, sits in its panel while enabled), PanelSettings (one panel per settings asset) and PanelTextSettings.
using System;
using System.Collections.Generic;
using UnityEngine.TextCore.Text;

namespace UnityEngine.UIElements
{
    public class PanelTextSettings : TextSettings
    {
    }

    public class PanelSettings : ScriptableObject
    {
        private static PanelSettings _default;

        [NonSerialized]
        private BaseVisualElementPanel _panel;

        public PanelTextSettings textSettings { get; set; }
        public float sortingOrder { get; set; }

        internal BaseVisualElementPanel Panel => _panel ??= new BaseVisualElementPanel(name + "-panel");

        internal static PanelSettings Default
        {
            get
            {
                if (_default == null)
                {
                    _default = CreateInstance<PanelSettings>();
                    _default.name = "DefaultPanelSettings";
                }
                return _default;
            }
        }
    }

    public class UIDocument : MonoBehaviour
    {
        public const string rootUssClassName = "unity-ui-document__root";

        private PanelSettings _panelSettings;
        private VisualTreeAsset _visualTreeAsset;
        [NonSerialized]
        private TemplateContainer _root;
        private float _sortingOrder;

        public PanelSettings panelSettings
        {
            get => _panelSettings;
            set
            {
                if (_panelSettings == value)
                    return;
                _panelSettings = value;
                if (_root?.panel != null)
                    Attach();
            }
        }

        public VisualTreeAsset visualTreeAsset
        {
            get => _visualTreeAsset;
            set
            {
                if (_visualTreeAsset == value)
                    return;
                _visualTreeAsset = value;
                if (_root != null)
                    Fill();
            }
        }

        public float sortingOrder
        {
            get => _sortingOrder;
            set
            {
                _sortingOrder = value;
                if (_root?.panel != null)
                    Attach();
            }
        }

        public VisualElement rootVisualElement
        {
            get
            {
                if (_root == null)
                {
                    _root = new TemplateContainer(gameObject != null ? gameObject.name : name) { name = (gameObject != null ? gameObject.name : name) + "-container" };
                    _root.AddToClassList(rootUssClassName);
                    _root.style.position = Position.Absolute;
                    _root.style.left = 0;
                    _root.style.top = 0;
                    _root.style.right = 0;
                    _root.style.bottom = 0;
                    Fill();
                }
                return _root;
            }
        }

        private static readonly List<UIDocument> Attached = new();

        private void Fill()
        {
            _root.Clear();
            _root.SetContentContainer(null);
            _visualTreeAsset?.CloneTree(_root);
        }

        private void Attach()
        {
            VisualElement root = rootVisualElement;
            // With no panel settings the document joins a shared default panel here, unlike Unity,
            // where it joins no panel and shows nothing.
            BaseVisualElementPanel panel = (_panelSettings != null ? _panelSettings : PanelSettings.Default).Panel;
            Attached.Remove(this);
            root.RemoveFromHierarchy();
            int index = 0;
            foreach (UIDocument other in Attached)
                if (other._root?.panel == panel && other._sortingOrder <= _sortingOrder)
                    index = Math.Max(index, panel.visualTree.hierarchy.IndexOf(other._root) + 1);
            panel.visualTree.hierarchy.Insert(index, root);
            Attached.Add(this);
        }

        private void OnEnable()
        {
            Attach();
        }

        private void OnDisable()
        {
            Attached.Remove(this);
            _root?.RemoveFromHierarchy();
            _root = null;
        }

        private void OnDestroy()
        {
            Attached.Remove(this);
            _root?.RemoveFromHierarchy();
            _root = null;
        }
    }
}
