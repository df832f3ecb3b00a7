using System;
using System.Linq;
using System.Text;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Sounds.Patterns
{
	/// <summary>
	///     Represents a chord progression. The progression icludes all the steps required to play
	///     the progression, as well as the various metadata that is useful to compare it to other
	///     <see cref="ChordProgression" />s.
	///     A progression can specify it's <see cref="CommonKeys" />, which allows the sorting of the progression
	///     based on relevance and likeliness to sound pleasant.
	/// </summary>
	public class ChordProgression
	{
		/// <summary>
		///     The display name for this progression. i.e. "I vi iv V".
		/// </summary>
		/// <value>
		///     The name.
		/// </value>
		public string Name { get; }

		/// <summary>
		///     The genres to which the progression applies.
		/// </summary>
		/// <value>
		///     The genres.
		/// </value>
		public MusicGenre Genres { get; }

		/// <summary>
		///     <para>
		///         The key signatures to which the progression applies. This is <em>NOT</em> a strict
		///         list, that is to say the progression can be played in a different set of signatures
		///         if desired.
		///     </para>
		///     <para>
		///         This property is used as a sort order to determin which progressions might logically
		///         be played in a given key signature and is used to match the listed keys before
		///         the raw <see cref="Genres" />.
		///     </para>
		/// </summary>
		public KeySignature[] CommonKeys { get; } = new KeySignature[0];

		/// <summary>
		///     Chord steps that are to be played. NOTE: it's up to the player the determin the smoothness of the transition
		///     of steps.
		/// </summary>
		/// <value>
		///     The steps.
		/// </value>
		public ChordStep[] Steps { get; }

		/// <summary>
		///     Stable lower-kebab identifier (e.g. <c>"i-iv-v"</c>, <c>"i-iii-iv-v"</c>). Derived from
		///     <see cref="Name" /> by lower-casing and collapsing non-alphanumerics into single hyphens.
		/// </summary>
		public string Id { get; }

		/// <summary>
		///     Construct a chord progression with an explicit set of <see cref="ChordStep" />s.
		/// </summary>
		/// <param name="name">Stored on <see cref="Name" />; also used to derive <see cref="Id" />.</param>
		/// <param name="genres">The genres.</param>
		/// <param name="steps">The steps.</param>
		/// <exception cref="ArgumentException">When fewer than two steps are supplied.</exception>
		private ChordProgression(string name, MusicGenre genres, params ChordStep[] steps)
		{
			// This check runs before anything is assigned. The roman-numeral constructor chains
			// here, so it also throws when its pattern parses to fewer than two steps.
			if (steps.Length < 2)
				throw new ArgumentException($"Only got {steps.Length} steps for {name}");

			Name = name;
			Genres = genres;
			// Copy the steps into a new array
			Steps = steps.ToArray();
			// Id depends only on the name's letters and digits. Names that differ only in case or
			// punctuation, such as "I-IV-V" and "i iv v", share the same Id.
			Id = IdOf(name);
		}

		/// <summary>Build the lower-kebab id from any name string.</summary>
		public static string IdOf(string name)
		{
			// Lower-casing uses the invariant culture, so the Id does not change with the
			// machine's locale. Example: "12 Bar Blues (Jazz)" gives "12-bar-blues-jazz". Leading
			// separators are dropped because a hyphen is only added after a letter or digit. A
			// name with no letters or digits gives an empty string.
			var sb = new StringBuilder();
			string lower = name.ToLowerInvariant();
			for (int i = 0; i < lower.Length; i++)
			{
				char c = lower[i];
				if (char.IsLetterOrDigit(c))
				{
					sb.Append(c);
				}
				else if (sb.Length > 0 && sb[sb.Length - 1] != '-')
				{
					sb.Append('-');
				}
			}

			// Runs of separators collapse to one hyphen, so at most one trailing hyphen can remain
			// here.
			return sb.ToString().TrimEnd('-');
		}

		/// <summary>
		///     Construct a chord progression from a roman-numeral pattern.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="genres">The genres.</param>
		/// <param name="keys">OPTIONAL: If supplied this sets the <see cref="CommonKeys" /> property.</param>
		/// <param name="pattern">The roman-numeral representation of the steps.</param>
		/// <exception cref="ArgumentException">
		///     When the supplied pattern yields fewer than two steps.
		/// </exception>
		public ChordProgression(string name, MusicGenre genres, string pattern, params KeySignature[] keys)
			: this(name, genres, ChordSteps.FromRomanNumerals(pattern))
		{
			// If specified, set the keys
			CommonKeys = keys.ToArray();
		}

		/// <summary>
		///     Return the full string report of this progression, i.e. "12 Bar Blues (I, IV, I, I, IV, iv, I, vi, ii, V, I)"
		/// </summary>
		/// <returns>A <see cref="string" /> that represents this instance.</returns>
		public override string ToString() =>
			$"{Name} ({string.Join(", ", Steps.Select(s => Veldetro.Core.Skills.Chords.ChordSteps.ToRomanNumerals(s)))})";
	}
}
