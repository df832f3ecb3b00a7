/*
 * Turns a composition's settings into a backing band. It looks up the chord progression by id,
 * builds a major key from the fifths count, resolves a style, and lays out one chord per bar for a
 * single pass. The static lists and index helpers serve a menu in which position 0 is reserved for
 * "None" or "Genre default", so positions 1 and up map to list entries. Validate is called from
 * settings validation, and Plan hands the parts built for this song to BackingPlan along with the
 * listener's preferences.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Sounds;
using Veldetro.Core.Sounds.Backing;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Patterns;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Composition
{
	public sealed class CompositionBacking
	{
		public const string ProgressionLabel = "Progression";
		public const string StyleLabel = "Style";
		public const string BackingLabel = "Backing";
		public const string VolumeLabel = "Backing volume";

		/// <summary>
		/// Only For creates instances. Song is rebuilt from the progression's steps with a 0
		/// argument, and Chords is derived from Song in the given key, so Song must be set before
		/// Chords.
		/// </summary>
		CompositionBacking(ChordProgression progression, KeySignature key, BackingStyle style)
		{
			Progression = progression;
			Key = key;
			Style = style;
			Song = SongProgression.FromSteps(progression.Name, progression.Genres, progression.Steps, 0);
			Chords = BackingTrackBuilder.BarChords(Song, key);
		}

		public ChordProgression Progression { get; }
		public KeySignature Key { get; }
		public BackingStyle Style { get; }
		public SongProgression Song { get; }
		/// <summary>
		/// The chord of every bar of one pass: the progression in the same key as the melody.
		/// </summary>
		public IReadOnlyList<Chord> Chords { get; }

		/// <summary>
		/// The chord sounding at a bar. The backing repeats every pass of the progression.
		/// </summary>
		public Chord ChordForBar(int bar)
		{
			// The modulo wraps bars past the end of one pass: with 4 chords, bar 6 plays
			// Chords[2].
			return Chords[bar % Chords.Count];
		}

		/// <summary>
		/// How long one pass of the progression is, in beats, in 4/4.
		/// </summary>
		public long CycleBeats => Chords.Count * new TimeSignature { Numerator = 4, Denominator = 4 }.GetMeasureBeatDuration(128L);

		public const string NoProgression = "None";
		public const string AnyGenre = "Any genre";
		public const string DefaultStyleChoice = "Genre default";

		/// <summary>
		/// What the backing band has to say about one audition.
		/// </summary>
		public Sounds.Backing.BackingPlan Plan(IZ.Core.Contexts.IZContext context, double bpm, Sounds.Backing.BackingSettings preferences)
		{
			// Chords.Count tells the builder how many bars one pass of the parts should span.
			var parts = BackingTrackBuilder.PartsFor(context, Song, Key, Style, bpm, Chords.Count);
			return Sounds.Backing.BackingPlan.ForParts(parts, preferences, Style);
		}

		public static string StyleAt(int index)
		{
			// Menu positions are shifted by one because position 0 is "Genre default": index 3
			// gives All[2], and 0 or anything past the end gives null.
			return index > 0 && index <= BackingStyles.All.Count ? BackingStyles.All[index - 1].Id : null;
		}

		public static int StyleIndex(string styleId)
		{
			int index = BackingStyles.All.ToList().FindIndex(s => s.Id == styleId);
			// An unknown or null id maps to 0, the default entry, so StyleAt(StyleIndex(id))
			// round-trips known ids only.
			return index >= 0 ? index + 1 : 0;
		}

		public static string ProgressionAt(int index)
		{
			// Same one-based mapping as StyleAt, with "None" at position 0.
			return index > 0 && index <= Progressions.Count ? Progressions[index - 1].Id : null;
		}

		public static int ProgressionIndex(string progressionId)
		{
			int index = Progressions.ToList().FindIndex(p => p.Id == progressionId);
			return index >= 0 ? index + 1 : 0;
		}

		public static IReadOnlyList<BackingStyle> Styles => BackingStyles.All;
		/// <summary>
		/// The Primary progression sorts first with key -1, and the rest sort by the numeric value
		/// of their first genre flag. OrderBy is stable, so ties keep the order of
		/// ChordProgressions.All.
		/// </summary>
		public static IReadOnlyList<ChordProgression> Progressions { get; } = Skills.Chords.ChordProgressions.All
			.OrderBy(p => p == Skills.Chords.ChordProgressions.Primary ? -1 : (int)FirstGenre(p.Genres))
			.ToArray();

		/// <summary>
		/// Built so that entry i names BackingStyles.All[i - 1], which keeps it aligned with
		/// StyleAt and StyleIndex.
		/// </summary>
		public static IReadOnlyList<string> StyleChoices { get; } = new[] { "Genre default" }
			.Concat(BackingStyles.All.Select(s => s.Name)).ToArray();
		/// <summary>
		/// Built from the sorted Progressions rather than ChordProgressions.All, so positions match
		/// ProgressionAt and ProgressionIndex.
		/// </summary>
		public static IReadOnlyList<string> ProgressionChoices { get; } = new[] { "None" }
			.Concat(Progressions.Select(ProgressionChoice)).ToArray();

		/// <summary>
		/// The normalized volume is a fraction that is scaled and rounded to a whole percent: 0.5
		/// gives "50%".
		/// </summary>
		public static string VolumeText(Sounds.Backing.BackingSettings settings) => (System.Math.Round(settings.Normalized().Volume * 100d)) + "%";

		public static string GroupOf(ChordProgression progression)
		{
			// The Primary progression is grouped under "Any genre", and every other progression
			// goes under the name of its first genre flag.
			return progression == Skills.Chords.ChordProgressions.Primary ? "Any genre" : MusicGenres.ToName(FirstGenre(progression.Genres));
		}

		public static string ProgressionChoice(ChordProgression progression)
		{
			// Produces "group / name (steps)", with the steps written as Roman numerals joined by
			// hyphens.
			return GroupOf(progression) + " / " + progression.Name + " (" + string.Join("-", progression.Steps.Select(s => s.ToRomanNumerals())) + ")";
		}

		internal static string Validate(CompositionSettings settings, int numerator, int denominator)
		{
			// The checks run in order: unknown progression, unknown style, then meter. The first
			// failure returns its message, and null means all checks passed.
			if (settings.ProgressionId != null && ProgressionById(settings.ProgressionId) == null)
			{
				return "The chord progression is not one Chordzy has.";
			}
			if (settings.StyleId != null && BackingStyles.ById(settings.StyleId) == null)
			{
				return "The backing style is not one Chordzy has.";
			}
			// The caller has already replaced a zero numerator or denominator with 4. The meter
			// matters only when a progression is chosen.
			if (settings.ProgressionId != null && (numerator != 4 || denominator != 4))
			{
				return "The backing band plays in 4/4. Choose 4 beats per bar on a 4 beat unit.";
			}
			return null;
		}

		public static ChordProgression ProgressionById(string id)
		{
			return id == null ? null : Skills.Chords.ChordProgressions.All.FirstOrDefault(p => p.Id == id);
		}

		public static BackingStyle DefaultStyle(ChordProgression progression)
		{
			// If no style lists any of the progression's genres, the style with id "rock-eighths"
			// is used.
			return BackingStyles.ForGenre(progression.Genres).FirstOrDefault() ?? BackingStyles.ById("rock-eighths");
		}

		public static CompositionBacking For(CompositionSettings settings)
		{
			ChordProgression progression = ProgressionById(settings.ProgressionId);
			if (progression == null)
			{
				// A null or unknown progression id means the composition has no backing.
				return null;
			}
			// The key is always major, with its tonic named from Fifths on the circle of fifths.
			KeySignature key = new KeySignature(CircleOfFifths.GetNoteProperNameByFifths(settings.Fifths, SongKeyMode.Major), SongKeyMode.Major);
			// A null or unknown StyleId falls back to the genre default style.
			return new CompositionBacking(progression, key, BackingStyles.ById(settings.StyleId) ?? DefaultStyle(progression));
		}

		static MusicGenre FirstGenre(MusicGenre genres) => MusicGenres.GetAll().FirstOrDefault(g => genres.HasFlag(g));
	}
}
