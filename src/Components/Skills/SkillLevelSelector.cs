/*
 * Two buttons and a shared picker for choosing a skill level and a speed option. The constructor
 * builds two items, one for intro skills and one for tempo speeds, and makes current the one
 * holding the starting level. The category button lists the items, and the level button lists the
 * current item's options. Choosing either entry empties that list, closes the picker after a short
 * delay and raises OnSkillSpeedChange with the selected option's level and speed.
 */
using System.Linq;
using System.Collections.Generic;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Skills.Levels;
using UnityEngine.Events;
using UnityEngine.UIElements;
using IZ.Core.Contexts;

namespace Components.Skills
{
    public class SkillLevelSelector : TuneUiController
    {
        private SkillLevelItem _current;
        private readonly Button _categoryButton;
        private readonly Button _levelButton;
        private readonly VisualElement _picker;
        private readonly SkillLevelList _skillList;
        private readonly SkillOptionList _optionList;

        private List<SkillLevelItem> _items = new List<SkillLevelItem>();

        /// <summary>
        /// The getter reads the level of the current item's selected option. The setter picks the
        /// first item holding the value and redraws the buttons without raising OnSkillSpeedChange.
        /// </summary>
        public SkillLevel Current
        {
            get => _current.SelectedOption.SkillLevel;
            set
            {
                SetSkillLevel(value);
                RenderData();
            }
        }

        public SkillLevelSelector(IZContext context, VisualElement root, SkillLevel skillLevel, ushort bpm, params SkillLevel[] introSkills) : base(context, root)
        {
            _items.Add(SkillLevelItem.ForIntro(skillLevel, introSkills));
            _items.Add(SkillLevelItem.ForSpeeds(skillLevel, bpm));

            _picker = Q<VisualElement>("picker");
            _skillList = new SkillLevelList(Context, Q<ListView>("skillList"), OnSelectedSkill, _items.ToArray());
            _optionList = new SkillOptionList(Context, Q<ListView>("optionList"), OnSelectedOption);

            _categoryButton = Q<Button>("categoryButton");
            _levelButton = Q<Button>("levelButton");

            _categoryButton.clicked += OnClickedSkillLevel;
            _levelButton.clicked += OnClickedSkillOption;

            _picker.SetDisplayHidden(true);

            _current = SetSkillLevel(skillLevel);

            UpdateButtons();
        }

        /// <summary>
        /// First throws InvalidOperationException when no item holds the level.
        /// </summary>
        private SkillLevelItem SetSkillLevel(SkillLevel skillLevel) => _current = _items.First(l => l.HasSkillLevel(skillLevel));

        /// <summary>
        /// Hiding the picker and redrawing are deferred by 2 milliseconds on the root's scheduler
        /// instead of running inside the click handler.
        /// </summary>
        private void ClosePicker()
        {
            Root.schedule.Execute(() =>
            {
                _picker.SetDisplayHidden(true);
                RenderData();
            }).ExecuteLater(2);
        }

        // This event gets invoked when the player select's a new SkillType OR Bpm

        public readonly UnityEvent<SkillLevel, int> OnSkillSpeedChange = new UnityEvent<SkillLevel, int>();

        /// <summary>
        /// OnSelectedOption also ends here, so choosing either an item or an option raises the
        /// event once.
        /// </summary>
        private void OnSelectedSkill(SkillLevelItem skillLevelItem)
        {
            _current = skillLevelItem;
            _skillList.EmptyList();
            ClosePicker();

            OnSkillSpeedChange.Invoke(_current.SelectedOption.SkillLevel, _current.SelectedOption.Speed);
        }

        private void OnSelectedOption(SkillOption skillOption)
        {
            // The option is stored on the current item, so each item keeps its own choice when the
            // user switches between them.
            _current.SelectedOption = skillOption;
            _optionList.EmptyList();

            OnSelectedSkill(_current);
        }

        private void OpenPicker(bool skills)
        {
            _skillList.IsVisible = skills;
            _optionList.IsVisible = !skills;

            _picker.SetDisplayHidden(false);
        }

        /// <summary>
        /// A second click while the option list is open closes the picker; otherwise the list is
        /// refilled from the current item and shown.
        /// </summary>
        private void OnClickedSkillOption()
        {
            if (!_picker.IsDisplayHidden() && _optionList.IsVisible)
            {
                ClosePicker();
                return;
            }

            _optionList.RestoreList(_current.Options);
            OpenPicker(skills: false);
        }

        private void OnClickedSkillLevel()
        {
            if (!_picker.IsDisplayHidden() && _skillList.IsVisible)
            {
                ClosePicker();
                return;
            };

            // The item list is refilled on every open because choosing an item empties it.
            _skillList.RestoreList(_items);
            OpenPicker(skills: true);
        }

        private void UpdateButtons()
        {
            _categoryButton.SetActiveClass(SkillLevelDisplay.ToBkColorClass(Current), SkillLevelDisplay.AllBkColorClasses.ToArray());
            _categoryButton.text = _current.ItemId;

            _levelButton.SetActiveClass(SkillLevelDisplay.ToBkColorClass(Current), SkillLevelDisplay.AllBkColorClasses.ToArray());
            // "??" is shown when the current item has no selected option.
            _levelButton.text = _current.SelectedOption?.ItemId ?? "??";
        }

        public override void RenderData()
        {
            base.RenderData();
            UpdateButtons();
        }

        /// <summary>
        /// The button handlers are removed after the base dispose, so later clicks no longer reach
        /// this selector.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _categoryButton.clicked -= OnClickedSkillLevel;
            _levelButton.clicked -= OnClickedSkillOption;
        }
    }
}
