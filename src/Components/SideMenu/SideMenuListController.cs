/*
 * Connects a ListView to SideMenuItem data. It creates a SideMenuItemController for each row
 * container and sends clicks to the given callback.
 */
using System;
using IZ.Core.Contexts;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.SideMenu
{
    public class SideMenuListController : ListController<SideMenuItem, SideMenuItemController>
    {
        public SideMenuListController(IZContext context, ListView list, Action<SideMenuItem> callback, params SideMenuItem[] items) : base(context, list, callback, items) { }

        protected override SideMenuItemController CreateController(VisualElement container) => new SideMenuItemController(Context, container);
    }
}
