using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Veldetro.Core.Grading.Exercises {

	/// A user's measured timing bias from a calibration exercise.
	/// Offsets are input time minus the pulse the user was meant to hit.
	/// Positive offset means the user hit late; negative means early.
	public sealed class TimingCalibration {

		/// <summary>
		/// Process-wide instance; everything reading it sees the same offsets, so a Reset or Skip
		/// here affects all later scoring.
		/// </summary>
		public static TimingCalibration Current { get; set; } = new();

		public List<double> Offsets { get; set; } = new();
		public bool Skipped { get; set; }

		/// The audio engine's actual output sample rate, when known. A change
		/// invalidates the measured bias because (input - pulse) shifts.
		public double? SampleRate { get; set; }

		/// There must be enough samples and their spread must be small before
		/// calibration is consumed by normal scoring credits.
		public bool Stable => Offsets.Count >= MinimumSamples && JitterSeconds <= MaxJitterSeconds;

		/// Skipping or instability means this calibration may not grant credits.
		/// It still remains available as explicit practice-only feedback.
		public bool CreditsMastery => !Skipped && Stable;

		/// <summary>
		/// Median rather than mean, so one stray tap cannot drag the bias; with no samples this is
		/// 0.
		/// </summary>
		public double MedianOffsetSeconds => Median(Offsets);

		/// Removes the measured median bias from a captured input time, but
		/// only when the calibration may grant credits.
		public double CorrectInputSeconds(double capturedSeconds) {
			// Skipped or unstable calibration leaves times untouched instead of applying a
			// doubtful bias.
			if (!CreditsMastery) {
				return capturedSeconds;
			}
			// Offsets are input minus pulse, so a late bias of 0.03 turns a tap captured at 2.53 s
			// into 2.50 s.
			return capturedSeconds - MedianOffsetSeconds;
		}

		/// Reliability of the measured value: median absolute deviation from
		/// the median. Infinite when there are no samples.
		public double JitterSeconds {
			get {
				if (Offsets.Count == 0) {
					return double.PositiveInfinity;
				}
				// Jitter is the median of |offset - median|: offsets 0.01, 0.02, 0.06 give median
				// 0.02, deviations 0.01, 0, 0.04, jitter 0.01.
				double median = MedianOffsetSeconds;
				return Median(
					Offsets.Select(v => System.Math.Abs(v - median)).ToList()
				);
			}
		}

		public void AddSample(double offsetSeconds) {
			// A NaN or infinite offset would poison the median, so it is dropped; PulseOffset
			// returns NaN for bad input, which lands here.
			if (double.IsNaN(offsetSeconds) || double.IsInfinity(offsetSeconds)) {
				return;
			}
			Offsets.Add(offsetSeconds);
		}

		/// <summary>
		/// SampleRate is kept, so a later NoteSampleRate still compares against the last known
		/// rate.
		/// </summary>
		public void Reset() {
			Offsets.Clear();
			Skipped = false;
		}

		public void Skip() {
			Skipped = true;
		}

		public void NoteSampleRate(double sampleRate) {
			if (double.IsNaN(sampleRate) || double.IsInfinity(sampleRate) || sampleRate <= 0) {
				return;
			}
			// Differences up to half a hertz count as the same rate; a real change discards the
			// taps measured under the old one.
			if (SampleRate is { } previous && System.Math.Abs(previous - sampleRate) > 0.5) {
				Offsets.Clear();
			}
			SampleRate = sampleRate;
		}

		public bool NoteOutputConfiguration(double sampleRate, bool outputChanged) {
			// Computed before NoteSampleRate overwrites SampleRate, since afterwards the rate
			// change could no longer be detected.
			var previous = SampleRate is { } value &&
				!double.IsNaN(sampleRate) &&
				!double.IsInfinity(sampleRate) &&
				sampleRate > 0 &&
				System.Math.Abs(value - sampleRate) > 0.5;

			NoteSampleRate(sampleRate);
			// Returns true only when offsets were discarded, whether because the output changed or
			// the rate did.
			if (!outputChanged && !previous) {
				return false;
			}
			Offsets.Clear();
			return true;
		}

		/// Signed timing error of a capture stamped with
		/// seconds-since-exercise-start against the nearest pulse.
		public static double PulseOffset(double secondsSinceStart, double pulseSeconds) {
			if (double.IsNaN(secondsSinceStart) || double.IsInfinity(secondsSinceStart)) {
				return double.NaN;
			}
			if (double.IsNaN(pulseSeconds) || double.IsInfinity(pulseSeconds) || pulseSeconds <= 0) {
				return double.NaN;
			}
			// Snaps to the nearest pulse, so offsets stay within half a pulse: 1.26 s against 0.5
			// s pulses gives +0.26, 1.24 s gives +0.24.
			double pulse = System.Math.Round(secondsSinceStart / pulseSeconds) * pulseSeconds;
			return secondsSinceStart - pulse;
		}

		public string Describe() {
			if (Skipped) {
				return "Timing calibration was skipped. This take is practice-only.";
			}
			if (!Stable) {
				return "Timing is practice-only until at least " +
					MinimumSamples + " taps land inside " +
					(MaxJitterSeconds * 1000).ToString("0", CultureInfo.InvariantCulture) +
					" ms of jitter.";
			}
			// Jitter in whole milliseconds; 0.0234 s prints as "23".
			string jitter = System.Math.Round(JitterSeconds * 1000).ToString("0", CultureInfo.InvariantCulture);
			return "Calibration jitter is " + jitter + " ms. Speaker and Bluetooth delay are only as precise as this measured jitter.";
		}

		public static double Median(IReadOnlyList<double> values) {
			if (values == null || values.Count == 0) {
				return 0;
			}
			// Sorts a copy, so callers' lists keep their order.
			var ordered = values.OrderBy(v => v).ToList();
			int middle = ordered.Count / 2;
			if (ordered.Count % 2 == 1) {
				return ordered[middle];
			}
			// Even counts average the two middle values: 1, 2, 4, 9 gives 3.
			return (ordered[middle - 1] + ordered[middle]) / 2;
		}

		/// <summary>
		/// Stable needs at least 8 taps with jitter of at most 40 ms.
		/// </summary>
		public const int MinimumSamples = 8;
		public const double MaxJitterSeconds = 0.04;
		public const string StorageKey = "chordzy-timing-calibration";
	}
}
