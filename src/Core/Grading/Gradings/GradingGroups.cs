using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Graded;

#nullable disable

namespace Veldetro.Core.Grading.Gradings
{
	// Grading Groups used within Song Scores
	public static class GradingGroups
	{
		/// <summary>
		/// export names of the flags set in the group
		/// </summary>
		public static String[] GetGroupNames(this GradingGroup group)
		{
			// Names come out in a fixed order, Accuracy, Timing, Dynamics, Precision, no matter
			// how the flags were combined.
			var selection = new List<string>();
			if (group.HasFlag(GradingGroup.Accuracy)) selection.Add(nameof(GradingGroup.Accuracy));
			if (group.HasFlag(GradingGroup.Timing)) selection.Add(nameof(GradingGroup.Timing));
			if (group.HasFlag(GradingGroup.Dynamics)) selection.Add(nameof(GradingGroup.Dynamics));
			if (group.HasFlag(GradingGroup.Precision)) selection.Add(nameof(GradingGroup.Precision));
			return selection.ToArray();
		}
	}
}
