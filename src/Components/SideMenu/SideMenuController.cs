/*
 * Drives a drawer-style side menu made of a list of menu items, a version label and a scrim that
 * toggles the drawer. Disabled items are dropped, and items whose screen requires an admin appear
 * only to users whose role is at least TeacherOrAdmin. ScreenManager reports screen changes
 * through OnScreenChanged, and the matching row is selected without firing the click callback.
 * Drawer sizes are written in screen pixels and scaled into panel units whenever geometry changes
 * or data is rendered.
 */
using System.Collections.Generic;
using System.Linq;
using Components.Screens;
using Cysharp.Threading.Tasks;
using IZ.Core.Utils;
using Lib.Behaviours;
using Pages;
using Veldetro.Core.Users;
using UnityEngine;
using UnityEngine.UIElements;
using Zenject;

namespace Components.SideMenu
{
    public class SideMenuController : TuneUiBehaviour
    {
        private SideMenuListController _listController;
        private Label _versionLabel;
        private TuneScreen _screen;

        protected override bool DefaultHidden => true;

        public List<SideMenuItem> Items = new List<SideMenuItem>();

        /// <summary>
        /// The filter is recomputed on every access from Tune.Me.CurrentUser, so it reflects the
        /// user at call time. A null user hides every admin-only item.
        /// </summary>
        private List<SideMenuItem> MenuItems => Items.Where(i => {
            if (!i.Disabled) {
                if (i.Screen.AdminRequired) {
                    TuneUser? currentUser = Tune.Me.CurrentUser;
                    if (currentUser == null) return false;
                    return currentUser.Role >= TuneUserRole.TeacherOrAdmin;
                } else {
                    return true;
                }
            } else {
                return false;
            }
        }).ToList();

        [Inject]
        public void Constructor(AppFlow flow)
        {
            gameObject.SetActive(value: true);
        }

        protected override void InflateUI() {
           // The list starts with the items visible at inflate time; RenderData replaces them with
           // a fresh filter.
           _listController = new SideMenuListController(Context, Q<ListView>("list"), OnClickedMenuItem, MenuItems.ToArray());
            _versionLabel = Q<Label>("version");
            Root.RegisterCallback<KeyDownEvent>(OnMenuKey);
            Root.RegisterCallback<GeometryChangedEvent>(_ => ApplyDrawerGeometry());
            Q<VisualElement>("root").RegisterCallback<GeometryChangedEvent>(_ => ApplyDrawerGeometry());
            // A pointer press on the scrim while the drawer is shown toggles the side menu and
            // stops the event from reaching the elements underneath.
            Q<VisualElement>("drawerScrim").RegisterCallback<PointerDownEvent>(evt => {
                if (IsHidden) return;
                evt.StopPropagation();
                Navigator.AppFlow.ToggleSideMenu();
            });
        }

        /// <summary>
        /// The screen is stored even before inflation, so that RenderData can select it later.
        /// </summary>
        public void OnScreenChanged(TuneScreen screen)
        {
            _screen = screen;
            if (IsInflated) UpdateSelection(screen);
        }

        private void UpdateSelection(TuneScreen screen)
        {
            // The index is taken from the filtered MenuItems, so it matches the list rows. A null
            // screen, or a screen with no menu item, clears the selection.
            int index = screen == null ? -1 : MenuItems.FindIndex(i => i.Screen == screen);
            if (index >= 0) {
                _listController.Root.SetSelectionWithoutNotify(new List<int> { index });
            } else {
                _listController.Root.ClearSelection();
            }
        }

        private void OnMenuKey(KeyDownEvent evt)
        {
            if (evt.keyCode != KeyCode.Escape || IsHidden) return;
            evt.StopPropagation();
            Navigator.AppFlow.ToggleSideMenu();
        }

        /// <summary>
        /// The deep link is opened without being awaited, and the drawer hides right away.
        /// </summary>
        private void OnClickedMenuItem(SideMenuItem menuItem)
        {
            Navigator.AppFlow.OpenLink(menuItem.GetDeepLink(Context), false).Forget();
            IsHidden = true;
        }

        protected override void RenderData()
        {
            base.RenderData();
            _listController.Items = MenuItems;
            UpdateSelection(_screen);
            SemVersion version = Tune.Install.SemVer;
            _versionLabel.text = $"v{version.Major}.{version.Minor}.{version.Patch} #{version.Metadata}";
            // Geometry is deferred to the panel scheduler instead of being applied inside
            // RenderData.
            Root.schedule.Execute(ApplyDrawerGeometry);
        }

        /// <summary>
        /// Converts pixel sizes into panel units. For example, a panel 1920 wide on a 3840-pixel
        /// screen gives a widthScale of 0.5, so the drawer width is min(240, 3840) × 0.5 = 120. It
        /// returns early while the panel is missing or any size is zero, which also avoids dividing
        /// by zero.
        /// </summary>
        private void ApplyDrawerGeometry()
        {
            VisualElement visualTree = Root.panel?.visualTree;
            if (visualTree == null ||
                visualTree.layout.width <= 0 ||
                visualTree.layout.height <= 0 ||
                Screen.width <= 0 ||
                Screen.height <= 0) return;

            float widthScale = visualTree.layout.width / Screen.width;
            float heightScale = visualTree.layout.height / Screen.height;
            VisualElement drawer = Q<VisualElement>("root");
            drawer.style.width = Mathf.Min(240, Screen.width) * widthScale;
            drawer.style.paddingTop = 28 * heightScale;

            VisualElement scrim = Q<VisualElement>("drawerScrim");
            // The scrim shows only on screens narrower than 960 pixels and starts at the drawer's
            // right edge.
            scrim.style.display = Screen.width < 960 ? DisplayStyle.Flex : DisplayStyle.None;
            scrim.style.left = Mathf.Min(240, Screen.width) * widthScale;
            scrim.style.top = drawer.resolvedStyle.top;

            _listController.Root.fixedItemHeight = 40 * heightScale;
            _versionLabel.style.fontSize = 12 * heightScale;
            Root.Query<Label>(className: "drawerLabel").ForEach(label => label.style.paddingLeft = 28 * widthScale);
        }
    }
}
