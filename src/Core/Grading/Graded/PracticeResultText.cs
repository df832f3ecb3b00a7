/*
 * Builds a Copy of display strings from a graded attempt plus level-change and lesson flags. When
 * the attempt expected any notes, Describe fills the score, dimension and count lines; when it
 * expected none, it uses fixed fallback text. Early and late counts come from the TimingAttack of
 * every graded note across all marks.
 */
using System.Collections.Generic;
using System.Text;
using IZ.Core.Data;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Grading.Graded
{
	/// <summary>
	/// Player-facing result copy, derived from a graded attempt.
	/// </summary>
	public static class PracticeResultText
	{
		public const string Unavailable = "Unavailable";
		public const string Continue = "Continue";
		public const string TryAgain = "Try Again";
		public const string ReturnToLesson = "Return to Lesson";
		public const string ReturnHome = "Return Home";

		/// <summary>
		/// A zero attack counts as neither early nor late, so attacks 0.1, -0.05 and 0 give (1, 1).
		/// </summary>
		public static (int Early, int Late) TimingCounts(IEnumerable<decimal> attacks)
		{
			var early = 0;
			var late = 0;
			foreach (var attack in attacks)
			{
				// positive attack is early, negative is late
				if (attack > 0m) early++;
				else if (attack < 0m) late++;
			}
			return (early, late);
		}

		public static Copy Describe(GradedAttempt attempt, bool levelUp, bool levelDown, bool newBestLessonStar, bool inLesson)
		{
			var skill = attempt.Options.Skill;
			// Dynamics appear only when the skill level enables them and the options also measure
			// that dimension.
			var showDynamics = SkillLevels.AreDynamicsEnabled(skill) &&
				GradedDimensionsOps.Measures(attempt.Options.MeasuredDimensions, GradedDimensions.Dynamics);
			// levelDown takes precedence when both flags are set; with neither set, the retry
			// headline is used.
			var headline = levelDown ? "Let's simplify..." : levelUp ? "Excellent!" : "Let's try again...";
			var skillText = SkillName(skill);
			// Speed is appended only outside introduction levels and only when positive, so speed
			// 80 adds " · 80% speed".
			if (!SkillLevels.IsIntroduction(skill) && attempt.Options.Speed > 0) skillText += " · " + attempt.Options.Speed + "% speed";
			// With no expected notes nothing was graded, so the points line, the Continue label
			// and the celebration are all suppressed as well.
			var hasNotes = attempt.NoteCount != 0;
			var score = hasNotes ? attempt.Score.BipPct(intDecimal: 0) + "%" : Unavailable;
			var dimensions = hasNotes ? DimensionLine(attempt, showDynamics) :
				showDynamics ? "Accuracy, timing, and dynamics are unavailable." : "Accuracy and timing are unavailable.";
			var counts = hasNotes ? CountLine(attempt) : "No notes were graded.";
			// Left null when there are no points, so a caller can omit the line.
			var points = hasNotes && attempt.Points > 0UL ? attempt.Points + " points" : null;
			return new Copy(
				score,
				headline,
				skillText,
				dimensions,
				counts,
				points,
				levelUp && hasNotes ? Continue : TryAgain,
				inLesson ? ReturnToLesson : ReturnHome,
				hasNotes && (levelUp || newBestLessonStar));
		}

		static string DimensionLine(GradedAttempt attempt, bool showDynamics)
		{
			var line = "Accuracy " + attempt.Accuracy.BipPct(intDecimal: 0) + "% · " +
				"Timing " + attempt.Timing.BipPct(intDecimal: 0) + "%";
			if (showDynamics) line += " · Dynamics " + attempt.Dynamics.BipPct(intDecimal: 0) + "%";
			return line;
		}

		static string CountLine(GradedAttempt attempt)
		{
			var (early, late) = TimingCounts(Attacks(attempt));
			var line = attempt.NotesHit + " of " + attempt.NoteCount + " notes";
			// Each extra segment is added only when it is non-zero, so 8 hit of 10, 2 extra, 0
			// early and 3 late gives "8 of 10 notes · 2 extra · 3 late".
			if (attempt.NotesExtra > 0UL) line += " · " + attempt.NotesExtra + " extra";
			if (early > 0) line += " · " + early + " early";
			if (late > 0) line += " · " + late + " late";
			return line;
		}

		static IEnumerable<decimal> Attacks(GradedAttempt attempt)
		{
			// Yields lazily, one attack per expected note, flattened across all marks.
			foreach (var mark in attempt.AllMarks)
				foreach (var note in mark.GradedNotes) yield return note.TimingAttack;
		}

		static string SkillName(SkillLevel skill)
		{
			var raw = skill.ToString();
			var text = new StringBuilder(raw.Length + 4);
			for (var i = 0; i < raw.Length; i++)
			{
				// A space goes in only where a lowercase letter is followed by an uppercase one,
				// so "SightReading" becomes "Sight Reading" while a run of capitals stays joined.
				if (i > 0 && char.IsUpper(raw[i]) && char.IsLower(raw[i - 1])) text.Append(' ');
				text.Append(raw[i]);
			}
			return text.ToString();
		}

		// display strings for one practice result
		public sealed class Copy
		{
			public string Headline { get; }
			public string Outcome { get; }
			public string SkillLine { get; }
			public string Dimensions { get; }
			public string Counts { get; }
			/// <summary>
			/// Null when Describe had no points to show.
			/// </summary>
			public string PointsLine { get; }
			public string ContinueLabel { get; }
			public string ReturnLabel { get; }
			public bool Celebrate { get; }

			public Copy(string headline, string outcome, string skillLine, string dimensions, string counts,
				string pointsLine, string continueLabel, string returnLabel, bool celebrate)
			{
				Headline = headline;
				Outcome = outcome;
				SkillLine = skillLine;
				Dimensions = dimensions;
				Counts = counts;
				PointsLine = pointsLine;
				ContinueLabel = continueLabel;
				ReturnLabel = returnLabel;
				Celebrate = celebrate;
			}
		}
	}
}
