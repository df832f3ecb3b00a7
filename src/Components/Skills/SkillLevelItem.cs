using Veldetro.Core.Skills.Levels;
using IZ.Core.Data;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UIElements;

namespace Components.Skills
{
	/// <summary>
	/// An item controller class for a list of skill level controllers. The class contains data on
	/// the different skill levels that are used to populate the template and compare the skill
	/// levels to filter out improper skill level displays.
	/// </summary>
	public class SkillLevelItem : IItemizable, IItemizable<string>
	{
		// Interface Implementation

		public string ItemId { get; }

		// Skill Level Item

		/// <summary>
		/// Get the list of skill level options associated with this item.
		/// </summary>
		public List<SkillOption> Options { get; }

		/// <summary>
		/// Get or set the skill level option that is currently selected.
		/// </summary>
		public SkillOption SelectedOption { get; set; }

		/// <summary>
		/// Return `true` if at least one of the options in this item contain a skill level that
		/// matches the one that is given.
		/// </summary>
		/// <param name="skillLevel">The skill level to check</param>
		public bool HasSkillLevel(SkillLevel skillLevel)
		{
			// Compares levels exactly; nearby levels do not count.
			return Options.Any(o => o.SkillLevel == skillLevel);
		}

		/// <summary>
		/// Sets the private fields of the controller. This should only be called from the static
		/// methods after doing some filtering to populate the list of skill level options.
		/// </summary>
		private SkillLevelItem(string id, params SkillOption[] options)
		{
			ItemId = id;
			Options = options.ToList();
			// Defaults selection to the first option; an empty option list throws here.
			SelectedOption = options.First();
		}

		/// <summary>
		/// Create a skill level item controller for the introductions element.
		/// </summary>
		/// <param name="selectedOption">The currently selected skill level</param>
		/// <param name="introOptions">The list of skill level options to choose from</param>
		public static SkillLevelItem ForIntro(SkillLevel selectedOption, params SkillLevel[] introOptions)
		{
			var levels = introOptions.ToList();
			// TotalBeginner is always appended as the last intro option.
			levels.Add(SkillLevel.TotalBeginner);
			var c = new SkillLevelItem("introductions", levels.Select(o => new SkillOptionIntro(o)).ToArray());
			// Falls back to the first option if the selected level is not offered.
			c.SelectedOption = c.Options.FirstOrDefault(o => o.SkillLevel == selectedOption) ?? c.Options.First();
			return c;
		}

		/// <summary>
		/// Create a skill level item for the speeds element.
		/// </summary>
		/// <param name="selectedOption">The currently selected skill level</param>
		/// <param name="bpm">The BPM to display in the speed options</param>
		public static SkillLevelItem ForSpeeds(SkillLevel selectedOption, ushort bpm)
		{
			var options = new List<SkillOption>();
			for ( var speed = 10; speed <= 100; speed += 10 )
			{
				var level = SkillLevels.GetLevelForSpeed(speed);
				// Levels at or below TotalBeginner are raised to Beginner so every speed option
				// has a playing level.
				if ( level <= SkillLevel.TotalBeginner )
					level = SkillLevel.Beginner;
				options.Add(new SkillOptionTempo(level, speed, bpm));
			}

			var speed2 = SkillLevels.GetPlaySpeed(selectedOption);
			// A level with no play speed falls back to the Beginner speed.
			if ( speed2 <= 0 ) speed2 = SkillLevels.GetPlaySpeed(SkillLevel.Beginner);
			var c = new SkillLevelItem("build speed", options.ToArray());
			// Selects the fastest option not above the target speed; throws if the target is under
			// 10.
			c.SelectedOption = c.Options.Last(o => o.Speed <= speed2);
			return c;
		}
	}
}
