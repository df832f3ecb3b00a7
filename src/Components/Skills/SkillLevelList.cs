/*
 * Lists SkillLevelItem entries by passing the list view, selection callback and items to the base,
 * then building a SkillLevelListItem for each container requested.
 */
using IZ.Core.Contexts;
using Lib.Behaviours;
using System;
using UnityEngine.UIElements;

namespace Components.Skills
{
	public class SkillLevelList : ListController<SkillLevelItem, SkillLevelListItem>
	{
		public SkillLevelList(IZContext context, ListView list, Action<SkillLevelItem> callback, params SkillLevelItem[] items) : base(context, list, callback, items)
		{
		}

		protected override SkillLevelListItem CreateController(VisualElement container)
		{
			return new SkillLevelListItem(Context, container);
		}
	}
}
