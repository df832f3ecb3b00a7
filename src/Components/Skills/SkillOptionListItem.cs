/*
 * Shows a skill option's ItemId in the row's "name" label, which makes it the text the user sees
 * for each option.
 */
using Lib.Behaviours;
using IZ.Core.Contexts;
using UnityEngine.UIElements;

namespace Components.Skills
{
    public class SkillOptionListItem : ListItemController<SkillOption>
    {
        private readonly Label _nameLabel;

        public SkillOptionListItem(IZContext context, VisualElement visualElement) : base(context, visualElement)
        {
            _nameLabel = visualElement.Q<Label>("name");
        }

        public override void RenderData()
        {
            // A row with no bound data is left unchanged.
            if (ItemData == null) return;
            _nameLabel.text = Item.ItemId;
        }
    }
}
