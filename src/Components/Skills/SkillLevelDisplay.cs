using Veldetro.Core.Skills.Levels;
using System.Collections.Generic;
using UnityEngine.UIElements;

namespace Components.Skills
{
	/// <summary>
	/// Helper class to manage the skill level display element.
	/// </summary>
	public static class SkillLevelDisplay
	{
		/// <summary>
		/// Get a list of the possible background color classes. These are used to change the color
		/// based on the skill level returned from the ToBkColorClass method.
		/// </summary>
		public static List<string> AllBkColorClasses
		{
			// A new list on each read, so callers cannot alter the shared classes.
			get
			{
				return new List<string>()
				{
					"lightBk",
					"grayDarkBk",
					"grayDarkestBk",
					"successDarkBk",
					"secondaryDarkBk",
					"primaryDarkBk",
					"warnDarkBk",
					"errorDarkBk"
				};
			}
		}

		/// <summary>
		/// Convert the given skill level to a background color class. The class returned from this
		/// method matches one of the elements returned from the AllBkColorClasses property.
		/// </summary>
		public static string ToBkColorClass(this SkillLevel level)
		{
			return AllBkColorClasses[ToColorIndex(level)];
		}

		/// <summary>
		/// Convert the given skill level to an index for the list returned from the AllBkColorClasses
		/// property. The index returned from this method maps directly to an element in that list.
		/// </summary>
		public static int ToColorIndex(this SkillLevel level)
		{
			if ( level <= SkillLevel.NoSkill ) return 0;
			if ( level < SkillLevel.MinimumIWant ) return 1;
			if ( level <= SkillLevel.TotalBeginner ) return 2;
			if ( level < SkillLevel.Beginner ) return 3;
			if ( level <= SkillLevel.Advanced ) return 4;
			if ( level <= SkillLevel.Experienced ) return 5;
			if ( level <= SkillLevel.SkilledMusician ) return 6;
			return 7;
		}
	}
}
