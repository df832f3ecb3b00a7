/*
 * Renders one side menu row by binding the item's name through BindLocale into "label" and putting
 * its texture into "icon".
 */
using IZ.Core.Contexts;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.SideMenu
{
    public class SideMenuItemController : ListItemController<SideMenuItem>
    {
        private readonly Label _label;
        private readonly Image _image;

        public SideMenuItemController(IZContext context, VisualElement root) : base(context, root)
        {
            _label = root.Q<Label>("label");
            _image = root.Q<Image>("icon");
        }

        public override void RenderData()
        {
            BindLocale(_label, Item.Name);
            // The raw texture is used here, not the cached IconSprite.
            _image.image = Item.Icon;
            base.RenderData();
        }
    }
}
