using System;
using System.Collections.Generic;

namespace Veldetro.Core.Sounds.Patterns
{
	/// <summary>
	/// One drum hit within a <see cref="DrumPattern"/>. <see cref="Start"/> is in ticks (128 ticks per
	/// quarter-note beat) relative to the pattern's 4/4 bar.
	/// </summary>
	public readonly struct DrumPatternHit
	{
		/// <summary>
		/// Values are stored as given. Accent is not range-checked against 0 to 2.
		/// </summary>
		public DrumPatternHit(GmDrum drum, long start, int accent)
		{
			Drum = drum;
			Start = start;
			Accent = accent;
		}

		public GmDrum Drum { get; }

		/// <summary>Ticks from the start of the bar (0-based).</summary>
		public long Start { get; }

		/// <summary>0 = ghost, 1 = normal, 2 = accent.</summary>
		public int Accent { get; }
	}

	/// <summary>
	/// A catalog entry for a drum loop. Mirrors the shape of <see cref="BassPattern"/>: one bar of
	/// 4/4 drum hits with a genre mask, difficulty score, and swing flag.
	/// </summary>
	public sealed class DrumPattern
	{
		public DrumPattern(
			string name,
			MusicGenre genres,
			double difficulty,
			bool swung,
			params DrumPatternHit[] hits)
		{
			Name = name;
			Genres = genres;
			Difficulty = difficulty;
			IsSwung = swung;
			// Hits keep the order they are passed in, not time order. Swing lists rides before
			// hats and kicks, so sort by Start if time order matters.
			Hits = hits;
		}

		public string Name { get; }
		public MusicGenre Genres { get; }
		public double Difficulty { get; }
		public bool IsSwung { get; }
		public IReadOnlyList<DrumPatternHit> Hits { get; }

		/// <summary>Bar length in ticks (4/4).</summary>
		public long BeatDuration => 512;
	}

	/// <summary>
	/// Catalog of drum groove primitives. Each pattern is one bar of 4/4.
	/// </summary>
	public static class DrumPatterns
	{
		/// <summary>
		/// beat is a 0-based quarter-note position in the bar. The cast truncates: 1.5 gives
		/// exactly 192 ticks, but a triplet position such as 1/3 gives 42. Swing is carried by
		/// IsSwung, not by shifted positions.
		/// </summary>
		private static DrumPatternHit Hit(GmDrum drum, double beat, int accent = 1)
			=> new DrumPatternHit(drum, (long)(beat * 128), accent);

		// Backbeat: kick on 1 and 3, snare on 2 and 4, with closed hat eighths as the carrier.
		// halftime=true keeps only the kick on 1 and moves the snare to 3 to match a half-time ballad.
		private static DrumPattern Backbeat(string name, MusicGenre genres, bool swing, bool halftime = false)
		{
			var hits = new List<DrumPatternHit>();
			// i / 2.0 places a hat on every eighth, at 0, 64 ... 448 ticks. Downbeats get accent 1
			// and offbeats get ghost 0.
			for (int i = 0; i < 8; i++)
				hits.Add(Hit(GmDrum.ClosedHat, i / 2.0, i % 2 == 0 ? 1 : 0));

			hits.Add(Hit(GmDrum.Kick, 0.0, 2));
			if (!halftime) hits.Add(Hit(GmDrum.Kick, 2.0, 2));

			hits.Add(Hit(GmDrum.Snare, halftime ? 2.0 : 1.0, 2));
			if (!halftime) hits.Add(Hit(GmDrum.Snare, 3.0, 2));

			return new DrumPattern(
				name,
				genres,
				halftime ? 0.1 : 0.2,
				swing,
				hits.ToArray());
		}

		/// <summary>Standard 4/4 rock backbeat: kick 1&3, snare 2&4, closed hat eighths.</summary>
		public static readonly DrumPattern Rock =
			Backbeat("Rock", MusicGenre.Generic | MusicGenre.Pop | MusicGenre.Rock, swing: false);

		/// <summary>Swung backbeat for the blues.</summary>
		public static readonly DrumPattern Shuffle =
			Backbeat("Shuffle", MusicGenre.Blues, swing: true);

		/// <summary>Half-time ballad: kick on 1, snare on 3, closed hat eighths.</summary>
		public static readonly DrumPattern Ballad =
			Backbeat("Ballad", MusicGenre.Pop | MusicGenre.Gospel | MusicGenre.Soul, swing: false, halftime: true);

		/// <summary>Swing: ride quarters with ghosted skip notes, hi-hat foot on 2 & 4, feathered kick.</summary>
		public static readonly DrumPattern Swing = new DrumPattern(
			"Swing",
			MusicGenre.Jazz,
			0.3,
			swung: true,
			Hit(GmDrum.Ride, 0, 1),
			Hit(GmDrum.Ride, 1, 1),
			Hit(GmDrum.Ride, 1.5, 0),
			Hit(GmDrum.Ride, 2, 1),
			Hit(GmDrum.Ride, 3, 1),
			Hit(GmDrum.Ride, 3.5, 0),
			Hit(GmDrum.ClosedHat, 1, 1),
			Hit(GmDrum.ClosedHat, 3, 1),
			Hit(GmDrum.Kick, 0, 0),
			Hit(GmDrum.Kick, 1, 0),
			Hit(GmDrum.Kick, 2, 0),
			Hit(GmDrum.Kick, 3, 0));

		/// <summary>Country backbeat: kick on every beat, accented side-stick on 2&4.</summary>
		public static readonly DrumPattern Country = new DrumPattern(
			"Country",
			MusicGenre.Country,
			0.1,
			swung: false,
			Hit(GmDrum.Kick, 0, 1),
			Hit(GmDrum.Kick, 1, 1),
			Hit(GmDrum.Kick, 2, 1),
			Hit(GmDrum.Kick, 3, 1),
			Hit(GmDrum.SideStick, 1, 2),
			Hit(GmDrum.SideStick, 3, 2));

		/// <summary>
		/// Approximate bossa nova groove: two kicks and three side-stick hits.
		/// </summary>
		public static readonly DrumPattern Bossa = new DrumPattern(
			"Bossa",
			MusicGenre.Jazz,
			0.4,
			swung: false,
			Hit(GmDrum.Kick, 0.5, 1),
			Hit(GmDrum.Kick, 2.5, 1),
			Hit(GmDrum.SideStick, 0, 1),
			Hit(GmDrum.SideStick, 1.5, 1),
			Hit(GmDrum.SideStick, 3, 1));

		/// <summary>
		/// Static initialisers run in source order. This list must stay below the pattern fields it
		/// lists, or it would capture nulls.
		/// </summary>
		public static IReadOnlyList<DrumPattern> All { get; } = new[]
		{
			Rock,
			Shuffle,
			Swing,
			Country,
			Ballad,
			Bossa
		};
	}
}
