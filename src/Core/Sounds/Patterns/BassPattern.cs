using System;
using System.Collections.Generic;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Sounds.Patterns
{
	/// <summary>
	///     Various bass lines that can set beneath a <see cref="SongProgression" />.
	/// </summary>
	public class BassPattern
	{
		/// <summary>Name of this bass pattern.</summary>
		public string Name { get; }

		/// <summary>Genres where this pattern is well suited.</summary>
		public MusicGenre Genres { get; }

		/// <summary>0 = easy; 1 = hard.</summary>
		public double Difficulty { get; }

		/// <summary>Whether this pattern should be played with a swing feel.</summary>
		public bool IsSwung { get; private set; }

		/// <summary>The actual bass line and their note durations.</summary>
		public List<Tuple<MusicInterval, long>> Intervals { get; } = new List<Tuple<MusicInterval, long>>();

		/// <summary>
		/// Every interval in the line gets the same duration. beats is in ticks at 128 per quarter
		/// note, as the factories below show: 64 for eighths, 128 for quarters, 256 for halves and
		/// 512 for whole notes. Four quarter notes therefore fill one 512-tick 4/4 bar, the same
		/// bar length DrumPattern uses.
		/// </summary>
		private BassPattern(string name, MusicGenre genres, long beats, double diff, params MusicInterval[] intervals)
		{
			Name = name;
			Genres = genres;
			// Difficulty is not range-checked here. The factories document 0.0 - 1.0, and the
			// catalog uses 0 to 0.4.
			Difficulty = diff;
			// Order is kept and repeats are allowed, as in ShuffleFourthFifth, which lists Fourth
			// twice in a row. With no intervals the line is left empty rather than rejected.
			foreach (MusicInterval interval in intervals)
				Intervals.Add(new Tuple<MusicInterval, long>(interval, beats));
		}

		/// <summary>
		///     Set the <see cref="IsSwung" /> to <c>true</c> and return <c>this</c> which will allow the
		///     caller chain the call.
		/// </summary>
		public BassPattern WithSwing()
		{
			// This changes the instance in place instead of returning a copy. The shared static
			// patterns call it only while they are being initialised; calling it later on one of
			// them changes that pattern for every user.
			IsSwung = true;
			return this;
		}

		/// <summary>
		///     Create a pattern with 8th note durations.
		/// </summary>
		/// <param name="diff">0.0 - 1.0</param>
		/// <param name="intervals">Several intervals to repeat.</param>
		private static BassPattern EighthNotes(string name, double diff, MusicGenre genres, params MusicInterval[] intervals) =>
			new BassPattern(name, genres, 64, diff, intervals);

		/// <summary>
		///     Create a pattern with 4th note durations.
		/// </summary>
		/// <param name="diff">0.0 - 1.0</param>
		/// <param name="intervals">Several intervals to repeat.</param>
		private static BassPattern QuarterNotes(string name, double diff, MusicGenre genres, params MusicInterval[] intervals) =>
			new BassPattern(name, genres, 128, diff, intervals);

		/// <summary>
		///     Create a pattern with 2nd note durations.
		/// </summary>
		/// <param name="diff">0.0 - 1.0</param>
		/// <param name="intervals">Several intervals to repeat.</param>
		private static BassPattern HalfNotes(string name, double diff, MusicGenre genres, params MusicInterval[] intervals) =>
			new BassPattern(name, genres, 256, diff, intervals);

		/// <summary>
		///     Create a pattern with 1st note durations.
		/// </summary>
		/// <param name="diff">0.0 - 1.0</param>
		/// <param name="intervals">Several intervals to repeat.</param>
		private static BassPattern WholeNotes(string name, double diff, MusicGenre genres, params MusicInterval[] intervals) =>
			new BassPattern(name, genres, 512, diff, intervals);

		/// <summary>
		///     A simple bass pattern of whole-note octaves.
		/// </summary>
		public static readonly BassPattern SimultaneousOctaves =
			WholeNotes("Simultaneous Octaves", 0, MusicGenre.Generic | MusicGenre.Blues, MusicInterval.Octave);

		/// <summary>
		///     A <see cref="MusicInterval.Unison" /> and <see cref="MusicInterval.Octave" /> played in ascending order.
		/// </summary>
		public static readonly BassPattern AlternatingOctaves =
			HalfNotes(
				"Alternating Octaves",
				0.1,
				MusicGenre.Generic | MusicGenre.Blues,
				MusicInterval.Unison,
				MusicInterval.Octave);

		/// <summary>
		///     A simple blues bass pattern.
		/// </summary>
		public static readonly BassPattern BoxPattern =
			QuarterNotes(
				"Box",
				0.2,
				MusicGenre.Blues,
				MusicInterval.Unison,
				MusicInterval.Fifth,
				MusicInterval.SixthMajor,
				MusicInterval.Fifth);

		/// <summary>
		///     A simple walking bass pattern.
		/// </summary>
		public static readonly BassPattern WalkingBass =
			QuarterNotes(
				"Walking Bass",
				0.25,
				MusicGenre.Blues,
				MusicInterval.Unison,
				MusicInterval.ThirdMajor,
				MusicInterval.Fifth,
				MusicInterval.SixthMajor).WithSwing();

		/// <summary>
		///     A <see cref="MusicInterval.Fourth" /> and <see cref="MusicInterval.Fifth" /> played in ascending order
		///     with eighth note durations.
		/// </summary>
		public static readonly BassPattern ShuffleFourthFifth =
			EighthNotes(
				"Shuffle (4th + 5th)",
				0.25,
				MusicGenre.Blues,
				MusicInterval.Fourth,
				MusicInterval.Fourth,
				MusicInterval.Fifth,
				MusicInterval.Fifth,
				MusicInterval.Fourth,
				MusicInterval.Fourth,
				MusicInterval.Fifth,
				MusicInterval.Fifth).WithSwing();

		/// <summary>
		///     A simple walking bass pattern that uses a flat 7th.
		/// </summary>
		public static readonly BassPattern WalkingBassFlatSeventh =
			QuarterNotes(
				"Walking Bass (Flat 7th)",
				0.3,
				MusicGenre.Blues,
				MusicInterval.Unison,
				MusicInterval.ThirdMajor,
				MusicInterval.Fifth,
				MusicInterval.SeventhMinor);

		/// <summary>A simple boogie woogie bass patter.</summary>
		public static readonly BassPattern BoogieWoogie =
			EighthNotes(
				"Boogie Woogie",
				0.4,
				MusicGenre.Blues,
				MusicInterval.Unison,
				MusicInterval.ThirdMajor,
				MusicInterval.Fifth,
				MusicInterval.SixthMajor,
				MusicInterval.SeventhMinor,
				MusicInterval.SixthMajor,
				MusicInterval.Fifth,
				MusicInterval.ThirdMajor);

		/// <summary>
		///     Every pattern defined here.
		/// </summary>
		public static List<BassPattern> AllPatterns =
			new List<BassPattern>
			{
				SimultaneousOctaves, AlternatingOctaves, BoxPattern, WalkingBass, WalkingBassFlatSeventh, BoogieWoogie,
				ShuffleFourthFifth
			};
	}
}
