#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Themes;
using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Grading.Gradings
{
	/// <summary>
	///  THE GRADE MARK CHECK: the steps a scripted pass plays, what the grading is expected
	///  to make of each, the colour each timing class is drawn in, and the findings where a
	///  played note's grade or drawn colour disagrees with that expectation.
	/// </summary>
	public static class GradeMarkCheck
	{
		public const string Exact = "exact";
		public const string Early = "early";
		public const string LateClass = "late";
		public const string None = "none";

		public const decimal TimedLateSeconds = 0.12m;
		public const decimal WaitForMeLateMarginSeconds = 0.5m;

		/// <summary>
		///  The steps the pass plays; when waiting for the player a wrong note is followed by
		///  the right one instead of a skipped note.
		/// </summary>
		public static IReadOnlyList<Step> Script(bool waitForMe)
		{
			if (!waitForMe)
			{
				return new[] { Step.Lead, Step.OnTime, Step.Wrong, Step.Late, Step.Skip, Step.OnTime };
			}
			return new[] { Step.Lead, Step.OnTime, Step.Wrong, Step.Right, Step.Late, Step.OnTime };
		}

		/// <summary>
		///  Whether a step is expected to be graded a hit, and its expected timing class
		///  (null when any class is accepted).  A note played after the think time ran out
		///  is expected late.
		/// </summary>
		public static (bool Hit, string? Timing) Expected(Step step, decimal? thinkElapsed = null, decimal? thinkMax = null)
		{
			switch (step)
			{
				case Step.Lead:
					// A lead note must hit, but any timing class passes.
					return (true, null);
				case Step.OnTime:
				case Step.Right:
					// Comparing nulls is false, so with no think time the expected class is exact;
					// it is late only when both values are known and elapsed exceeds the maximum.
					return (true, thinkElapsed > thinkMax ? LateClass : Exact);
				case Step.Late:
					return (true, LateClass);
				// Wrong and Skip are expected to be misses with no timing class.
				default:
					return (false, None);
			}
		}

		/// <summary>
		///  The timing class a graded note reads: none for a miss, exact without timing
		///  error, otherwise early or late by the sign of its attack.
		/// </summary>
		public static string TimingClass(GradedNote note)
		{
			if (!note.IsHit) return None;
			// An attack whose computed timing error is zero within float precision reads as exact
			// whatever its sign.
			if (Math.Abs(Graded.Grading.ComputeTimingError(note, note.TimingAttack)) <= float.Epsilon) return Exact;
			// A positive attack reads early and a negative one late.
			return note.TimingAttack > 0m ? Early : LateClass;
		}

		/// <summary>
		///  The colour the palette draws a note in: the timing class's colour for a hit, the
		///  miss colour for a miss, nothing for an unknown class.
		/// </summary>
		public static ZColor? PaletteColor(bool hit, string timing)
		{
			if (!hit) return TuneColors.Miss;
			switch (timing)
			{
				case Exact: return TuneColors.TimingExact.Dark;
				case Early: return TuneColors.TimingEarly.Dark;
				case LateClass: return TuneColors.TimingLate.Dark;
				default: return null;
			}
		}

		/// <summary>
		///  What is wrong with a played note, or null when its drawing and grade match the
		///  script.
		/// </summary>
		public static string? Finding(Receipt r)
		{
			var (hit, timing) = Expected(r.Step, r.ThinkElapsed, r.ThinkMax);
			var what = $"{r.Step.ToString().ToLowerInvariant()} {r.Pitch} at beat {r.Beat}";
			// The checks run in order, and each returns the first problem, so a note is reported
			// once, at its first failure.
			if (!(r.Drawn is ZColor drawn)) return what + " is not drawn";
			if (!r.OnScreen) return what + " is drawn off screen";
			if (r.Hit != hit)
			{
				return what + " was graded " + (r.Hit ? "hit" : "missed") + ", the script " + (hit ? "hit" : "missed") + " it";
			}
			if (timing != null && r.Timing != timing)
			{
				return what + " was graded " + r.Timing + ", the script played it " + timing;
			}
			// A miss always gets the miss colour, so this branch is reached only by a hit with an
			// unknown class.
			if (!(PaletteColor(r.Hit, r.Timing) is ZColor palette))
			{
				return what + " has a timing class the palette does not define: " + r.Timing;
			}
			if (!(drawn == palette))
			{
				return what + " is drawn " + drawn.ToHex(true) + ", the palette's " + (r.Hit ? r.Timing : "missed") + " colour is " + palette.ToHex(true);
			}
			return null;
		}

		/// <summary>
		///  The verdict of a pass: the steps without a receipt first, then the findings, at
		///  most four shown; null when all is well.
		/// </summary>
		public static string? Verdict(IReadOnlyList<Step> script, IReadOnlyList<Receipt> receipts)
		{
			var findings = receipts.Select(Finding).Where(f => f != null).ToList();
			// Distinct is used because OnTime appears twice in each script, so it is listed once,
			// and only when no receipt has it at all.
			var missing = script.Distinct().Where(s => receipts.All(r => r.Step != s)).Select(s => s.ToString().ToLowerInvariant()).ToList();
			if (missing.Count > 0)
			{
				// Missing steps go first so they stay visible after the cut to four findings.
				findings.Insert(0, "no receipt for " + string.Join(", ", missing));
			}
			if (findings.Count == 0) return null;
			// With six findings, four are joined and " (+2 more)" is appended.
			return string.Join("; ", findings.Take(4)) + (findings.Count > 4 ? $" (+{findings.Count - 4} more)" : "");
		}

		/// <summary>
		///  One played note: its step, pitch and beat, how it was graded and drawn, and the
		///  think time when waiting for the player; <see cref="Line" /> is its console line.
		/// </summary>
		public sealed class Receipt
		{
			public Step Step { get; set; }
			public string Pitch { get; set; } = "";
			public long Beat { get; set; }
			public bool Hit { get; set; }
			/// <summary>
			/// A receipt that is never graded reads as a miss with no class.
			/// </summary>
			public string Timing { get; set; } = None;
			public IZ.Core.Utils.Drawing.ZColor? Drawn { get; set; }
			public bool OnScreen { get; set; }
			public decimal? ThinkElapsed { get; set; }
			public decimal? ThinkMax { get; set; }

			public string Line()
			{
				return $"[GRADE-MARK] {Step.ToString().ToLowerInvariant()} {Pitch} beat {Beat}: graded {(Hit ? "hit" : "missed")} {Timing}, " +
				  $"drawn {Drawn?.ToHex(true) ?? "nothing"}{(OnScreen ? "" : " off screen")}" +
				  $"{(ThinkElapsed is decimal e && ThinkMax is decimal m ? $", think {e:0.000}s/{m:0.000}s" : "")}";
			}
		}

		public enum Step
		{
			Lead = 0,
			OnTime = 1,
			Wrong = 2,
			Right = 3,
			Late = 4,
			Skip = 5,
		}
	}
}
