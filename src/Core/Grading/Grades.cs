/*
 * Extension methods that grade played notes against a score part; the skill overload derives
 * options from the part and delegates to the options overload.
 */
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Recording;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using IZ.Core.Contexts;


namespace Veldetro.Core.Grading
{
	public static class Grades
	{
		public static GradedAttempt Grade(this ScorePart sheetMusic, SkillLevel skill, params PlayedNote[] notes)
		{
			return sheetMusic.Grade(sheetMusic.ToGradingOptions().WithSkillLevel(skill), notes);
		}

		public static GradedAttempt Grade(this ScorePart sheetMusic, GradingOptions opts, params PlayedNote[] notes)
		{
			var result = sheetMusic.Context.CreateModelId<GradedAttempt>();
			// The new attempt is loaded with the part and options before its notes are graded.
			result.LoadScorePartGrading(sheetMusic, opts);
			result.Grade(notes);
			return result;
		}
	}
}
