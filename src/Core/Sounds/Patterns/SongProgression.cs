using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Sounds.Intervals;

namespace Veldetro.Core.Sounds.Patterns
{
	/// <summary>
	/// Common chord progressions to be used to create music from.
	/// </summary>
	public class SongProgression
	{
		/// <summary>
		/// Display name, i.e. "Twelve Bar Blues".
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name { get; }

		/// <summary>
		/// The genre to which the progression applies. Currently the intervals
		/// are not checked against this field, it's up to the caller to ensure
		/// the appropriate set of progressions are sent to the user.
		/// </summary>
		/// <value>
		/// The genre.
		/// </value>
		public MusicGenre Genre { get; }

		/// <summary>
		/// How hard is this progression, expressed as a number between 0 and 1.
		/// </summary>
		/// <value>
		/// The difficulty.
		/// </value>
		public double Difficulty { get; }

		/// <summary>
		/// A list of intervals upon which the progression is based.
		/// </summary>
		/// <value>
		/// The intervals.
		/// </value>
		public List<MusicInterval> Intervals { get; } = new List<MusicInterval>();

		/// <summary>
		/// <para>Additional operations that can transform the progression. For Example, Create</para>
		/// <para>A blues turn-around in the last bar of a 12-bar blues progression.</para>
		/// <para>Each variation maps a position in the progression to the MusicInterval</para>
		/// <para>that replaces it.</para>
		/// </summary>
		/// <value>
		/// The additional operations.
		/// </value>
		public Dictionary<string, Dictionary<int, MusicInterval>> Variations { get; } =
			new Dictionary<string, Dictionary<int, MusicInterval>>();

		/// <summary>
		/// Similar to <see cref="Intervals"/> this property is used to specify the <see cref="ChordStep"/>s
		/// to be played by the progression.
		/// </summary>
		/// <value>
		/// The steps.
		/// </value>
		public IReadOnlyList<ChordStep> Steps { get; private set; }

		/// <summary>
		/// Set a <see cref="Variations"/> for this progression. This is method is for the
		/// purpose of chaining.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="variations">The variations.</param>
		public SongProgression WithVariation(string name, params Tuple<int, MusicInterval>[] variations)
		{
			// This replaces any variation already stored under this name rather than merging with
			// it. Keys are 0-based positions in Intervals and are not range-checked. In
			// TwelveBarBlues, "Quick IV" sets position 1 (the second bar) and "Turnaround" sets
			// position 11 (the last bar). If a position repeats within one call, the later tuple
			// wins.
			Variations[name] = new Dictionary<int, MusicInterval>();
			foreach (var variation in variations)
				Variations[name][variation.Item1] = variation.Item2;

			// Returns the same instance so calls can chain inside the static initialisers.
			return this;
		}

		/// <summary>
		/// Construct a progression with a collection of <see cref="Intervals"/>.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="genre">The genre.</param>
		/// <param name="diff">The difficulty.</param>
		/// <param name="intervals">The intervals.</param>
		public SongProgression(string name, MusicGenre genre, double diff, params MusicInterval[] intervals)
		{
			// This constructor leaves Steps null; only FromSteps sets it. Progressions such as
			// TwelveBarBlues therefore have Intervals but no Steps.
			Name = name;
			Genre = genre;
			Difficulty = diff;
			// The intervals are copied into the list, so later changes to the caller's array do
			// not reach this progression.
			Intervals.AddRange(intervals);
		}

		/// <summary>
		/// Construct a progression from a roman-numeral pattern.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="genre">The genre.</param>
		/// <param name="difficulty">The difficulty.</param>
		/// <param name="romans">The romans.</param>
		public static SongProgression FromRomanNumerals(string name, MusicGenre genre, double difficulty, string romans)
		{
			// Difficulty moves to the last argument of FromSteps. There, Intervals are taken from
			// each step's Root, so Intervals[i] and Steps[i] belong to the same position.
			// JazzBlues gets 12 of each.
			return FromSteps(name, genre, ChordSteps.FromRomanNumerals(romans), difficulty);
		}

		/// <summary>
		/// Construct a progression from steps
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="genre">The genre.</param>
		/// <param name="steps">The steps.</param>
		/// <param name="difficulty">The difficulty.</param>
		public static SongProgression FromSteps(string name, MusicGenre genre, IReadOnlyList<ChordStep> steps, double difficulty = 0) =>
			new SongProgression(
				name,
				genre,
				difficulty,
				steps.Select(s => s.Root).ToArray()
			)
			{
				Steps = steps.ToArray()
			};

		/// <summary>
		/// Standard 12-bar blues progression
		/// </summary>
		public static readonly SongProgression TwelveBarBlues =
			new SongProgression
				(
					"Twelve Bar Blues",
					MusicGenre.Blues,
					0,
					MusicInterval.Unison,
					MusicInterval.Unison,
					MusicInterval.Unison,
					MusicInterval.Unison,
					MusicInterval.Fourth,
					MusicInterval.Fourth,
					MusicInterval.Unison,
					MusicInterval.Unison,
					MusicInterval.Fifth,
					MusicInterval.Fourth,
					MusicInterval.Unison,
					MusicInterval.Unison
				).WithVariation(
					"Quick IV",
					new Tuple<int, MusicInterval>(1, MusicInterval.Fourth)
				).WithVariation(
					"Turnaround",
					new Tuple<int, MusicInterval>(11, MusicInterval.Fifth)
				);

		/// <summary>
		/// Slightly More complicated blues progression with ii minors.
		/// </summary>
		public static readonly SongProgression JazzBlues =
			FromRomanNumerals(
					"Jazz Blues",
					MusicGenre.Blues | MusicGenre.Jazz,
					0.4,
					"I-IV-I-I-IV-iv-I-vi-ii-V-I-V"
				);

		/// <summary>
		/// Two Five One progression.
		/// </summary>
		public static readonly SongProgression TwoFiveOne = FromRomanNumerals("Two Five One", MusicGenre.Jazz, 0.35, "ii-V-I");

		/// <summary>
		/// All Progressions are stored here for ease of looping.
		/// </summary>
		public static readonly List<SongProgression> AllProgressions =
			new List<SongProgression>
				{
					TwelveBarBlues, JazzBlues, TwoFiveOne
				};
	}
}
