/*
 * Shows the assigned skill level item's id in the row's "name" label, and leaves the label
 * untouched while no item is assigned.
 */
using IZ.Core.Contexts;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.Skills
{
	public class SkillLevelListItem : ListItemController<SkillLevelItem>
	{
		private readonly Label _nameLabel;

		public SkillLevelListItem(IZContext context, VisualElement visualElement) : base(context, visualElement)
		{
			_nameLabel = visualElement.Q<Label>(name: "name");
		}

		public override void RenderData()
		{
			if ( ItemData == null ) return;
			_nameLabel.text = Item.ItemId;
		}
	}
}
