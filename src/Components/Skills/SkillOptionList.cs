/*
 * Binds a ListView to SkillOption data, building a SkillOptionListItem for each row and passing
 * the clicked option to the callback. The selector creates it empty and fills it on open.
 */
using System;
using Lib.Behaviours;
using IZ.Core.Contexts;
using UnityEngine.UIElements;

namespace Components.Skills
{
    public class SkillOptionList : ListController<SkillOption, SkillOptionListItem>
    {
        public SkillOptionList(IZContext context, ListView list, Action<SkillOption> callback, params SkillOption[] items) : base(context, list, callback, items) { }

        protected override SkillOptionListItem CreateController(VisualElement container) => new SkillOptionListItem(Context, container);
    }
}
