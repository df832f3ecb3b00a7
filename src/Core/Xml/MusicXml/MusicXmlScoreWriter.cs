using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Veldetro.Core.Xml.MusicXml;

using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Xml.MusicXml.Generated;
using Chord = Veldetro.Core.Skills.Chords.Chord;
using Staff = Veldetro.Core.Songs.Scores.Staff;
using Note = Veldetro.Core.Songs.Scores.Note;
using ScorePart = Veldetro.Core.Songs.Scores.ScorePart;

/// <summary>
/// Inverse of <see cref="MusicXmlScoreReader"/>: serialises an ABC-native <see cref="Score"/> into a
/// MusicXML 4.0 document, one <c>part</c> per <see cref="ScorePart"/>, grand-staff notation preserved.
/// Auxiliary voices are emitted back-to-back and re-separated with backup/forward.
/// </summary>
public static class MusicXmlScoreWriter
{
	/// <summary>
	/// Serialises a score to a MusicXML 4.0 document.
	/// </summary>
	public static string Write(Score score)
	{
		ScorePartwise document = new() { Version = "4.0" };

		PartList list = new();
		int order = 1;
		foreach (ScorePart part in score.Parts)
		{
			string id = "P" + order.ToString(CultureInfo.InvariantCulture);
			list.Children.Add(new Generated.ScorePart
			{
				Id = id,
				Children = new() { new PartName { Value = string.IsNullOrEmpty(part.Name) ? "Piano" : part.Name } },
			});
			document.Part.Add(WritePart(part, id));
			order++;
		}

		document.PartList = list;
		return document.WriteXmlTree("score-partwise").OuterXml;
	}

	static PartPartwise WritePart(ScorePart part, string id)
	{
		// Parts whose staves differ in length are written to the longest staff; a part with no
		// staves produces no measures.
		int measureCount = part.Staves.Count == 0 ? 0 : part.Staves.Max(s => s.Measures.Count);
		PartPartwise xml = new() { Id = id };

		for (int index = 0; index < measureCount; index++)
		{
			MeasurePartwise measure = new() { Number = (index + 1).ToString(CultureInfo.InvariantCulture) };

			// Timing for a measure comes from the first staff long enough to hold this index, so
			// shorter staves never throw here.
			Measure source = part.Staves.First(s => index < s.Measures.Count).Measures[index];
			long start = source.BeatNumber;
			long end = SongBeatSpans.GetBeatEndNumber(source);

			ScoreTempo tempo = part.GetTempo(start);
			measure.Children.Add(Attributes(tempo.Divisions, Fifths(part, start), part.GetKeySignature(start).Mode, tempo.TimeSignature.Numerator, tempo.TimeSignature.Denominator, part.Staves.Count, index == 0));
			measure.Children.Add(new Direction { Sound = new() { Tempo = (decimal)tempo.QuarterNotesPerMinute } });

			// The cursor is measured in beats from the measure start, and every Forward or Backup
			// element is derived from it.
			long cursor = 0;

			// Tempo and key changes strictly inside the measure get their own mid-measure
			// attributes; changes on the start beat are already covered above. A beat that both
			// lists share is written only once.
			long[] boundaries = part.Tempos.Select(t => t.BeatNumber)
				.Concat(part.Keys.Select(k => k.BeatNumber))
				.Where(beat => beat > start && beat < end)
				.Distinct()
				.OrderBy(beat => beat)
				.ToArray();

			foreach (long beat in boundaries)
			{
				MoveCursor(measure, ref cursor, beat - start);
				ScoreTempo changed = part.GetTempo(beat);
				measure.Children.Add(Attributes(changed.Divisions, Fifths(part, beat), part.GetKeySignature(beat).Mode, changed.TimeSignature.Numerator, changed.TimeSignature.Denominator, part.Staves.Count, initial: false));
				measure.Children.Add(new Direction { Sound = new() { Tempo = (decimal)changed.QuarterNotesPerMinute } });
			}

			// Harmonies are placed before the notes so each chord symbol sits at its own beat
			// offset; spans without a root are skipped.
			foreach (HarmonySpan harmony in part.Spans.OfType<HarmonySpan>()
				.Where(h => h.Root != null && h.BeatNumber >= start && h.BeatNumber < end)
				.OrderBy(h => h.BeatNumber))
			{
				MoveCursor(measure, ref cursor, harmony.BeatNumber - start);
				measure.Children.Add(WriteHarmony(harmony.Root!));
			}

			for (int staffIndex = 0; staffIndex < part.Staves.Count; staffIndex++)
			{
				Staff staff = part.Staves[staffIndex];
				if (index >= staff.Measures.Count) continue;

				IEnumerable<IGrouping<ushort, Mark>> voices = staff.Measures[index].Marks
					.GroupBy(mark => mark.Voice)
					.OrderBy(group => group.Key);

				foreach (IGrouping<ushort, Mark> voice in voices.ToList())
				{
					// Each voice starts again from the measure start, so this backs up over the
					// previous voice. For example, a 4-beat voice followed by a second voice
					// produces a Backup of 4.
					MoveCursor(measure, ref cursor, 0);
					foreach (Mark mark in voice.OrderBy(mark => mark.BeatNumber))
					{
						// Mark beat numbers are absolute, so subtracting the measure start turns
						// them into offsets. A gap between marks becomes a Forward, and
						// overlapping marks become a Backup.
						MoveCursor(measure, ref cursor, mark.BeatNumber - start);
						foreach (Note note in mark.Notes)
						{
							measure.Children.Add(WriteNote(note, mark.Voice, staffIndex + 1));
							// The cursor advances by AdvanceBeats rather than BeatDuration, so the
							// values Note supplies decide whether later notes in a mark share this
							// onset.
							cursor += note.AdvanceBeats;
						}
					}
				}
			}

			xml.Measure.Add(measure);
		}

		return xml;
	}

	/// <summary>
	/// Moves the time cursor within a measure, backing up or forwarding as required.
	/// </summary>
	private static void MoveCursor(MeasurePartwise measure, ref long cursor, long target)
	{
		// At most one of these two elements is emitted, and equal positions add nothing.
		if (target > cursor) measure.Children.Add(new Forward { Duration = new() { Value = target - cursor } });
		if (target < cursor) measure.Children.Add(Backup(cursor - target));
		cursor = target;
	}

	/// <summary>
	/// Builds the <c>attributes</c> element carrying divisions, key, time and (on the first measure) clefs.
	/// </summary>
	private static Attributes Attributes(long divisions, int fifths, SongKeyMode mode, int numerator, int denominator, int staves, bool initial)
	{
		Attributes attributes = new()
		{
			Divisions = new() { Value = divisions },
			Key = new() { new() { Fifths = new() { Value = fifths }, Mode = mode == SongKeyMode.Unknown ? null : new() { Value = mode.ToString().ToLowerInvariant() } } },
			Time = new() { new() { Children = new()
			{
				new Beats { Value = numerator.ToString(CultureInfo.InvariantCulture) },
				new BeatType { Value = denominator.ToString(CultureInfo.InvariantCulture) },
			} } },
			Staves = new() { Value = (uint)(staves == 0 ? 1 : staves) },
			Clef = initial
				? staves >= 2
					? new()
					{
						new Clef { Number = 1, Sign = new() { Value = "G" }, Line = new() { Value = 2 } },
						new Clef { Number = 2, Sign = new() { Value = "F" }, Line = new() { Value = 4 } },
					}
					: new()
					{
						new Clef { Number = 1, Sign = new() { Value = "G" }, Line = new() { Value = 2 } },
					}
				: new(),
		};

		return attributes;
	}

	/// <summary>
	/// Builds a <c>backup</c> element.
	/// </summary>
	private static Backup Backup(long divisions) => new() { Duration = new() { Value = divisions } };

	/// <summary>
	/// Builds a <c>note</c> (or rest) element for one <see cref="Note"/> of a mark.
	/// </summary>
	private static Generated.Note WriteNote(Note note, int voice, int staff)
	{
		Generated.Note element = new()
		{
			Duration = new() { Value = note.BeatDuration },
			Voice = new() { Value = (ushort)(voice <= 0 ? 1 : voice) },
			Staff = new() { Value = (uint)staff },
		};

		if (note.Flags.HasFlag(NoteFlag.Rest))
		{
			element.Rest = new();
			// Rests leave out pitch, accidental and ties.
			return element;
		}

		if (note.Flags.HasFlag(NoteFlag.Chord)) element.Chord = new();

		int alter = Alter(note.Accidental);
		element.Pitch = new()
		{
			Step = new() { Value = note.NoteLetter.ToString() },
			Octave = new() { Value = note.NoteOctave - 1 },
			Alter = alter != 0 ? new() { Value = alter } : null,
		};

		string? accidental = AccidentalName(note.Accidental);
		if (accidental != null) element.Accidental = new() { Value = accidental };

		if (note.Flags.HasFlag(NoteFlag.TieStart)) AddTie(element, "start");
		if (note.Flags.HasFlag(NoteFlag.TieStop)) AddTie(element, "stop");

		return element;
	}

	/// <summary>
	/// Harmony kinds written by name, keyed by their interval signature.
	/// </summary>
	private static readonly (MusicInterval signature, string kind)[] Kinds =
	[
		(MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor, "dominant"),
		(MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor, "major-seventh"),
		(MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor, "minor-seventh"),
		(MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SeventhMinor, "half-diminished"),
		(MusicInterval.ThirdMajor | MusicInterval.SixthMinor | MusicInterval.SeventhMinor, "augmented-seventh"),
	];

	/// <summary>
	/// Builds a <c>harmony</c> element from an ABC <see cref="Skills.Chords.Chord"/>.
	/// </summary>
	private static Harmony WriteHarmony(Skills.Chords.Chord chord)
	{
		int index = Array.FindIndex(Kinds, k => k.signature == chord.Interval);
		Kind kind = index >= 0
			? new Kind { Value = Kinds[index].kind }
			: new Kind { Value = "other", Text = IntervalNames.GetChordNames(chord.Interval).FirstOrDefault() ?? "" };

		int alter = Alter(NoteProperNames.ToAccidental(chord.RootNote));

		return new Harmony
		{
			Root = new()
			{
				RootStep = new() { Value = NoteProperNames.ToNoteLetter(chord.RootNote).ToString() },
				RootAlter = alter != 0 ? new() { Value = alter } : null,
			},
			Kind = kind,
		};
	}

	/// <summary>
	/// Adds a tie on both the note's timing facet and its notations facet.
	/// </summary>
	private static void AddTie(Generated.Note note, string type)
	{
		note.Ties.Add(new Tie { Type = type });
		// Ties are written twice, once for playback and once for the visible notation, and both
		// get the same type.
		note.Notations.Add(new() { Children = new() { new Tied { Type = type } } });
	}

	/// <summary>
	/// Resolves the sharps (negative: flats) of the key at a beat, or 0 when none within ±7 matches.
	/// </summary>
	private static int Fifths(ScorePart part, long beat)
	{
		var key = part.GetKeySignature(beat);
		// The key is matched in its own mode, from 7 flats to 7 sharps. When nothing matches the
		// result is 0, the same as C major.
		for (int fifths = -7; fifths <= 7; fifths++)
		{
			if (CircleOfFifths.GetNoteProperNameByFifths(fifths, key.Mode) == key.NoteName) return fifths;
		}

		return 0;
	}

	/// <summary>
	/// Converts an accidental symbol to its semitone alter.
	/// </summary>
	private static int Alter(AccidentalSymbol symbol) => symbol switch
	{
		AccidentalSymbol.Sharp or AccidentalSymbol.NaturalSharp => 1,
		AccidentalSymbol.Flat or AccidentalSymbol.NaturalFlat => -1,
		AccidentalSymbol.DoubleSharp or AccidentalSymbol.SharpSharp => 2,
		AccidentalSymbol.FlatFlat => -2,
		_ => 0,
	};

	/// <summary>
	/// Converts an accidental symbol to its MusicXML display name, or null when it needs none.
	/// </summary>
	private static string? AccidentalName(AccidentalSymbol symbol) => symbol switch
	{
		AccidentalSymbol.Sharp => "sharp",
		AccidentalSymbol.Flat => "flat",
		AccidentalSymbol.DoubleSharp or AccidentalSymbol.SharpSharp => "double-sharp",
		AccidentalSymbol.FlatFlat => "flat-flat",
		_ => null,
	};
}
