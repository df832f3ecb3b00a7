using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Engraving;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Songs.Seeds.Stubs;

namespace Veldetro.Core.WebPages.Generators {
	/// <summary>
	/// Stubs a MODEST score for one notation glossary example: one piano
	/// part with two staves, filled from mark stubs through
	/// StaffStub.AddMarks() and StaffStub.AddToStaff().
	///
	/// Every example gets ONE music segment covering its marks, headed
	/// with its title (the page already names it).
	///
	/// Every mark is length-explicit (ForDuration). Note lengths
	/// (BeatFragment + DotCount) are derived from each note's duration
	/// before the part is finalized.
	/// </summary>
	public sealed class NotationExampleScore {
		// Durations in the default grid of 128 divisions per quarter note.
		public const long Quarter = 128;
		/// <summary>
		/// Half, whole, eighth and sixteenth are the quarter's 128 times 2, 4, one half and one
		/// quarter.
		/// </summary>
		public const long Half = 256;
		public const long Whole = 512;
		public const long Eighth = 64;
		public const long Sixteenth = 32;

		// One clef, or a matched treble/bass grand staff. Every example
		// feeds staves to the single part this class builds.
		private bool _grand;
		private Action<ScorePart> _after;
		private MeasureBarStyle? _endBar;
		private bool _pickup;

		/// <summary>
		/// Notes built with no octave fall back to this one.
		/// </summary>
		public static ushort Mid => Octave.Middle.Number;
		/// <summary>
		/// A single-staff example answers 0, naming its first staff; a grand staff answers null,
		/// since the example spans both staves.
		/// </summary>
		public uint? StaffIdx => _grand ? null : (uint?)0;

		public NotationExampleScore InKey(NoteProperName root, SongKeyMode mode = SongKeyMode.Major) {
			_key = new KeySignature(root, mode);
			return this;
		}

		public NotationExampleScore InTime(ushort numerator, ushort denominator) {
			_time = new TimeSignature {
				Numerator = numerator,
				Denominator = denominator,
			};

			return this;
		}

		/// <summary>
		/// Sets the divisions per quarter on the part. Durations passed to the note helpers are
		/// read in that grid, so the constants above only fit the default of 128.
		/// </summary>
		public NotationExampleScore WithDivisions(long divisions) {
			_divisions = divisions;
			return this;
		}

		/// <summary>
		/// Marks append to the primary staff. A later Treble, Bass or Grand call keeps the marks
		/// already added and only the last clef wins.
		/// </summary>
		public NotationExampleScore Treble(params IMarkStub[] marks) {
			_grand = false;
			_primaryClef = ClefSign.Treble;
			_primary.AddRange(marks);

			return this;
		}

		public NotationExampleScore Bass(params IMarkStub[] marks) {
			_grand = false;
			_primaryClef = ClefSign.Bass;
			_primary.AddRange(marks);

			return this;
		}

		/// <summary>
		/// The bass staff may be shorter than the treble staff, since Build pads it with a rest,
		/// but never longer.
		/// </summary>
		public NotationExampleScore Grand(IMarkStub[] treble, IMarkStub[] bass) {
			_grand = true;
			_primaryClef = ClefSign.Treble;
			_secondaryClef = ClefSign.Bass;
			_primary.AddRange(treble);
			_secondary.AddRange(bass);

			return this;
		}

		// Flags the first measure of both staves as a pickup.
		public NotationExampleScore Pickup() {
			_pickup = true;
			return this;
		}

		// Sets the right bar style of the last measure on both staves.
		public NotationExampleScore EndBar(MeasureBarStyle style) {
			_endBar = style;
			return this;
		}

		// Escape hatch for a glossary example no wrapper covers; runs on
		// the built part before it is finalized.
		public NotationExampleScore After(Action<ScorePart> after) {
			_after = after;
			return this;
		}

		public Score Build(IZContext context, string slug, string title) {
			// Only the primary staff is checked; an empty secondary staff is padded to the
			// primary's full length.
			if (_primary.Count == 0) {
				throw new ArgumentException($"{slug}: a visual example needs notes or rests");
			}

			// The id comes from the slug alone, so two examples with one slug would share an id.
			var score = context.CreateModelId<Score, string>($"notation-example-{slug}");
			score.Title = title;
			score.License = License.Exercise;
			score.Classification = SongClassification.Exercise;
			Credits.ApplyToScore(score, WellKnownArtist.MusicTheory);

			var part = score.CreatePart(InstrumentType.Piano);
			score.Parts.Add(part);
			part.SetBpm(0, 120, default);
			part.SetDivisions(0, _divisions);
			part.SetTimeSignature(0, _time);
			part.SetKeySignature(0, _key);

			// Both staves are always created, even for a single-clef example. The second then
			// holds only a padding rest.
			var staff = part.CreateChildModelId<Staff, long>(0);
			var staff2 = part.CreateChildModelId<Staff, long>(1);
			part.Staves.Add(staff);
			part.Staves.Add(staff2);

			var stub = new StaffStub(_primaryClef);
			stub.AddMarks(_primary.ToArray());

			var stub2 = new StaffStub(_secondaryClef);

			if (_grand) {
				stub2.AddMarks(_secondary.ToArray());
			}

			// Example: treble 512, bass 384 gives a gap of 128 and a quarter rest on the bass
			// staff.
			if (stub2.BeatDuration != stub.BeatDuration) {
				var gap = stub.BeatDuration - stub2.BeatDuration;

				if (gap <= 0) {
					throw new ArgumentException($"{slug}: secondary staff is longer than primary");
				}

				// A rest pads the shorter secondary staff to the
				// primary's length.
				stub2.AddMarks(Rest(gap));
			}

			var segment = ScoreSegment.ForScorePart(part);
			segment.Heading = title;
			segment.BeatNumber = 0;

			stub.AddToStaff(staff, segment, new ScorePartStub(Array.Empty<SegmentStub>()), new SegmentStub(Array.Empty<ChunkStub>()), 0);
			stub2.AddToStaff(staff2, segment, new ScorePartStub(Array.Empty<SegmentStub>()), new SegmentStub(Array.Empty<ChunkStub>()), 0);

			// The segment length is read after both staves are added, so it covers the longer,
			// padded total.
			segment.BeatDuration = part.BeatDuration;

			// One music segment covers every staff of the example,
			// so its last measure reaches the stub's last beat.
			segment.MeasureStop = Math.Max(0, staff.Measures.Count - 1);
			part.Segments.Add(segment);

			// Lengths are derived before the After callback runs. Notes that callback adds or
			// resizes keep whatever lengths it leaves.
			ApplyNoteLengths(part);

			// A pickup flags the first measure on BOTH staves.
			if (_pickup && staff.Measures.Count > 0) {
				staff.Measures[0].Flags |= MeasureFlag.Pickup;
				staff2.Measures[0].Flags |= MeasureFlag.Pickup;
			}

			// This assumes both staves end with at least one measure. Build has already rejected
			// an empty primary staff, and padding keeps the secondary as long.
			if (_endBar.HasValue) {
				staff.Measures.Last().BarStyleRight = _endBar.Value;
				staff2.Measures.Last().BarStyleRight = _endBar.Value;
			}

			_after?.Invoke(part);
			part.FinalizeCreation();
			score.AssignParents();

			return score;
		}

		public static MarkStub Note(NoteProperName name, long duration, ushort? octave = default)
			=> new MarkStub(new INoteStub[] { new NoteStub(name, octave ?? Mid) }).ForDuration(duration);

		public static MarkStub Rest(long duration) => new MarkStub(Array.Empty<INoteStub>()).ForDuration(duration);

		public static MarkStub Q(NoteProperName name, ushort? octave = default) => Note(name, Quarter, octave);
		public static MarkStub H(NoteProperName name, ushort? octave = default) => Note(name, Half, octave);
		public static MarkStub W(NoteProperName name, ushort? octave = default) => Note(name, Whole, octave);
		public static MarkStub E(NoteProperName name, ushort? octave = default) => Note(name, Eighth, octave);
		public static MarkStub S(NoteProperName name, ushort? octave = default) => Note(name, Sixteenth, octave);

		/// <summary>
		/// Callers pick notes for Tie and Slur from this list, so a rest never starts or ends a
		/// span.
		/// </summary>
		public static IReadOnlyList<Note> Sounding(Staff staff) {
			var result = new List<Note>();

			foreach (var note in staff.Notes) {
				if (!note.Flags.HasFlag(NoteFlag.Rest)) {
					result.Add(note);
				}
			}

			return result;
		}

		/// <summary>
		/// The span length is the beat gap between the notes. Example: notes at beats 0 and 128
		/// give a duration of 128. The span sits on the start note's staff and voice.
		/// </summary>
		public static void Tie(ScorePart part, Note start, Note stop) {
			start.Flags |= NoteFlag.TieStart;
			stop.Flags |= NoteFlag.TieStop;

			var span = part.AddSpanType<SlipSpan>(start.BeatNumber, new[] { start.MarkMeasureStaffId });
			span.Slip = SlipType.Tie;
			span.StartId = start.GetScoreUuid();
			span.StopId = stop.GetScoreUuid();
			span.BeatDuration = stop.BeatNumber - start.BeatNumber;
			span.Flags |= SpanFlag.Up | SpanFlag.Stop;
			span.Voice = start.Mark.Voice;
		}

		// Same span as a tie, marked as a slur; the note flags stay
		// untouched.
		public static void Slur(ScorePart part, Note start, Note stop) {
			var span = part.AddSpanType<SlipSpan>(start.BeatNumber, new[] { start.MarkMeasureStaffId });
			span.Slip = SlipType.Slur;
			span.StartId = start.GetScoreUuid();
			span.StopId = stop.GetScoreUuid();
			span.BeatDuration = stop.BeatNumber - start.BeatNumber;
			span.Flags |= SpanFlag.Up | SpanFlag.Stop;
			span.Voice = start.Mark.Voice;
		}

		private static void ApplyNoteLengths(ScorePart part) {
			foreach (var note in part.Staves.SelectMany(s => s.Notes)) {
				// Lengths are read against the divisions in force at each note's beat. Example:
				// 192 at 128 divisions is a quarter with one dot.
				var length = new EngravedNoteLength(note.BeatDuration, part.GetTempo(note.BeatNumber).Divisions);
				note.BeatFragment = length.BeatFragment;
				note.DotCount = (byte)length.DotCount;
			}
		}

		private KeySignature _key = new(NoteProperName.C, SongKeyMode.Major);
		private TimeSignature _time = TimeSignature.CommonTime;
		private long _divisions = Quarter;
		private ClefSign _primaryClef = ClefSign.Treble;
		private ClefSign _secondaryClef = ClefSign.Bass;
		private readonly List<IMarkStub> _primary = new List<IMarkStub>();
		private readonly List<IMarkStub> _secondary = new List<IMarkStub>();
	}
}
