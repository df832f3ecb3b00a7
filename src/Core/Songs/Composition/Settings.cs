/*
 * Holds a composition's non-note settings with their defaults, the limits that apply to
 * compositions, and validators. Each validator returns null on success or a message for the user.
 * ValidateSettings checks ranges, then the meter and quantize grid, then the tempo arithmetic, and
 * finally defers to the backing checks. ValidateEvent checks one recorded event's time and MIDI
 * value ranges.
 */
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Composition
{
	/// <summary>
	/// Everything about a composition that is not its notes.
	/// </summary>
	public sealed class CompositionSettings
	{
		/// <summary>
		/// ValidateSettings treats 0 in Bpm, Numerator or Denominator as "use the default" (120 and
		/// 4).
		/// </summary>
		public double Bpm { get; set; } = 120;
		public ushort Numerator { get; set; } = 4;
		public ushort Denominator { get; set; } = 4;
		/// <summary>
		/// A position on the circle of fifths, limited to -7 through 7, used to name the major key
		/// of the backing.
		/// </summary>
		public int Fifths { get; set; }
		public long Quantize { get; set; } = 32;
		public int CountInMeasures { get; set; }
		public string ProgressionId { get; set; }
		public string StyleId { get; set; }
	}

	public static class CompositionLimits
	{
		public const double MaxSeconds = 600d;
		public const int MaxEvents = 10000;
		public const int MaxMeasures = 256;
		public const int MaxStaves = 2;
		public const int PageSize = 50;
		public const int VisitorDrafts = 3;
		public const int SavedCompositions = 50;
		public const int AddressScan = 200;
		public const int MaxSavesPerMinute = 20;
		public const int MaxBodyBytes = 2097152;
		public const int MaxExportBytes = 20971520;
		public const double LayoutIntervalSeconds = 0.1;
		public const double AutosaveSeconds = 5d;
		public const int DraftInactiveDays = 7;
		public const int PruneBatch = 20;
		public static readonly string Missing = "Missing composition";
		internal static bool Finite(double value) => !(double.IsNaN(value) || double.IsInfinity(value));

		public static string ValidateSettings(CompositionSettings settings)
		{
			if (settings == null)
			{
				return "The composition settings are missing.";
			}
			// Bpm must be 0 (meaning the default) or at least 1, so 0.5 is rejected.
			if (!(Finite(settings.Bpm) && settings.Bpm >= 0 && (settings.Bpm == 0 || settings.Bpm >= 1) && settings.CountInMeasures >= 0 && settings.Fifths >= -7 && settings.Fifths <= 7 && settings.Quantize >= 0))
			{
				return "The composition settings are not supported.";
			}
			int numerator = settings.Numerator == 0 ? 4 : settings.Numerator;
			int denominator = settings.Denominator == 0 ? 4 : settings.Denominator;
			// At 512 ticks per whole note, a quarter note is 128 ticks, which is the unit the
			// tempo arithmetic below divides by.
			const long ticksPerWholeNote = 512;
			// The denominator must divide 512 evenly and stay below 100, so 4 and 64 pass while 3
			// and 6 fail.
			if (denominator >= 100 || ticksPerWholeNote % denominator != 0)
			{
				return "The meter cannot be represented in the score.";
			}
			// For example, 3/4 gives 512 / 4 * 3 = 384 ticks per bar.
			long barTicks = ticksPerWholeNote / denominator * numerator;
			// In 4/4 a bar is 512 ticks, so the grid may be at most 512 * 256 = 131072 ticks.
			if (settings.Quantize > barTicks * MaxMeasures)
			{
				return "The quantization grid exceeds one take.";
			}
			double bpm = settings.Bpm == 0 ? 120 : settings.Bpm;
			// Two count-in bars of 4/4 at 120 bpm take 2 * 512 / 128 * 60 / 120 = 4 seconds.
			double countIn = settings.CountInMeasures * (double)barTicks / 128d * 60 / bpm;
			// This is the tick count of the longest take at this tempo, which must fit in a long:
			// at 120 bpm it is 600 * 120 / 60 * 128 = 153600.
			double retainedSeconds = MaxSeconds * bpm / 60 * 128d;
			if (!Finite(countIn) || !Finite(retainedSeconds) || retainedSeconds >= (double)long.MaxValue || !Finite(60 / bpm) || 60 / bpm >= (double)decimal.MaxValue)
			{
				return "The tempo cannot be represented in the score.";
			}
			// The meter passed on here has zero values already replaced by 4.
			return CompositionBacking.Validate(settings, numerator, denominator);
		}

		public static string ValidateTime(double seconds)
		{
			// Seconds are bounded below decimal.MaxValue, the same bound the tempo check applies
			// to 60 / bpm.
			return Finite(seconds) && seconds >= 0 && seconds < (double)decimal.MaxValue ? null : "The event time is not supported.";
		}

		internal static string ValidateEvent(CompositionEvent value, bool musicalTime = true)
		{
			if (value == null)
			{
				return "The recording contains an unreadable event.";
			}
			string time = ValidateTime(value.Seconds);
			if (time != null)
			{
				return time;
			}
			// Passing musicalTime as false skips the 10-minute cap and keeps only the general time
			// check.
			if (musicalTime && value.Seconds > MaxSeconds)
			{
				return "10 minutes is the limit for one take.";
			}
			// Invalid MIDI bytes must not continue into layout or playback.
			if (value.Kind < CompositionEventKind.NoteOn || value.Kind > CompositionEventKind.Sustain || ((value.Kind == CompositionEventKind.NoteOn || value.Kind == CompositionEventKind.NoteOff) && (value.Semitone < 0 || value.Semitone > 127 || value.Velocity > 127)) || (value.Kind == CompositionEventKind.Sustain && value.Control > 127))
			{
				return "The recording contains an unsupported event value.";
			}
			return null;
		}
	}
}
