/*
 * Builds practice chunks from rows of scale notes, one row per step, where a row of several notes
 * becomes one chord mark. Each chunk keeps four arrays of equal length: primary and secondary
 * marks, each in playing order and in reverse. The static factories split a chord into primary and
 * secondary rows through GetPrimarySecondary, build the chunk and then attach the chord with
 * WithChords. Beaming is a later step that changes the marks in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Seeds.Stubs.Chunkers;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Seeds.Stubs 
{
	public class ChunkStub : IBeatSpan
	{
		public long BeatNumber { get; set; }
		public long BeatDuration { get; set; }
		public Chord Chord { get; private set; }
		public Chord Bass { get; private set; }
		
		public readonly MarkStub[] PrimaryNotes;
		public readonly MarkStub[] PrimaryNotesRev;
		public readonly MarkStub[] SecondaryNotes;
		public readonly MarkStub[] SecondaryNotesRev;
		public int Size => PrimaryNotes.Length;

		public ChunkStub(ScaleNote[][] primaryNotes, ScaleNote[][] secondaryNotes, IFingeringPattern fingering = null, long? duration = null, ushort? noteOctave = null)
		{
			var notesLen = primaryNotes.Length;
			if (secondaryNotes.Length != notesLen)
				throw new ArgumentException($"Note secondary counts {secondaryNotes.Length} / {notesLen}");
			
			// Every mark in all four arrays gets the same duration; when none is given, it is
			// inferred from the number of rows via SegmentStub.
			var dur = duration ?? SegmentStub.InferNoteDuration(primaryNotes.Length);
			PrimaryNotes = primaryNotes.Select((n, i) => 
				MarkStub.ForScaleNotes(primaryNotes, i,true, fingering, noteOctave).ForDuration(dur)
			).ToArray();
			
			SecondaryNotes = secondaryNotes.Select((n, i) => 
				MarkStub.ForScaleNotes(secondaryNotes, i, false, fingering,noteOctave).ForDuration(dur)
				).ToArray();
			
			// The reverse arrays are rebuilt from the source rows rather than copied, so reversed
			// element i comes from row Length - 1 - i; with three rows that gives rows 2, 1, 0.
			PrimaryNotesRev = primaryNotes.Reverse().Select((n, i) => 
				MarkStub.ForScaleNotes(primaryNotes, primaryNotes.Length - 1 - i,true, fingering, noteOctave).ForDuration(dur)
			).ToArray();
			
			SecondaryNotesRev = secondaryNotes.Reverse().Select((n, i) => 
				MarkStub.ForScaleNotes(secondaryNotes, secondaryNotes.Length - 1 - i, false, fingering,noteOctave).ForDuration(dur)
			).ToArray();
		}
		
		public ChunkStub(MarkStub[] primaryNotes, MarkStub[] secondaryNotes, MarkStub[] priRev, MarkStub[] secRev)
		{
			var notesLen = primaryNotes.Length;
			if (secondaryNotes.Length != notesLen)
				throw new ArgumentException($"Note secondary counts {secondaryNotes.Length} / {notesLen}");
			if (priRev.Length != notesLen)
				throw new ArgumentException($"Note priRev counts {priRev.Length} / {notesLen}");
			if (secRev.Length != notesLen)
				throw new ArgumentException($"Note secRev counts {secRev.Length} / {notesLen}");
			
			PrimaryNotes = primaryNotes;
			SecondaryNotes = secondaryNotes;
			PrimaryNotesRev = priRev;
			SecondaryNotesRev = secRev;
		}
		
		public ChunkStub WithChords(Chord harmony, Chord bass = null)
		{
			Chord = harmony;
			Bass = bass;
			return this;
		}
		
		public static void BeamGroup(int size, params MarkStub[] markStubs)
		{
			if (size < 2)
				throw new ArgumentException($"Beam group size {size}");
			// Beaming is all or nothing: if any mark holds other than exactly one note, no mark is
			// touched.
			if(markStubs.Any(s => s.Notes.Count != 1))
				return;
			for (int m = 0; m < markStubs.Length; m++)
			{
				var ms = markStubs[m];
				ms.Beams ??= new BeamFlags();  
				// The position within each fixed-size group picks the flag; with size 4, marks 0
				// to 7 get Begin, Continue, Continue, End, Begin, Continue, Continue, End.
				var k = m % size;
				var flag = k == 0 ? BeamFlag.Begin : k == size - 1 ? BeamFlag.End : BeamFlag.Continue;
				// The flag is set on every beam level from 1 up to the flag count of the mark's
				// first note, and the notes then share the mark's BeamFlags object.
				var count = BeatFragments.FlagCount(ms.Notes.First().BeatFragment);
				for(int i = 0; i < count; i++)
					ms.Beams.SetBeam(flag, (ushort)(i + 1));
				foreach(var n in ms.Notes)
					n.Beams = ms.Beams;
			}
		}
		
		public static void BeamGroup(params MarkStub[] markStubs)
		{
			if (markStubs.Any(s => s.Notes.Count != 1))
				return;
			var last = 0;
			var lastBegin = 0;
			for (int m = 0; m < markStubs.Length; m++)
			{
				var ms = markStubs[m];
				if (ms.Notes.Count != 1)
				{
					last = 0;
					continue;
				}
				var count = BeatFragments.FlagCount(ms.Notes.First().BeatFragment);
				if (count > 0)
				{
					for (ushort i = 0; i < count; i++)
					{
						var flag = BeamFlag.Continue;
						// A level begins when the previous mark had fewer levels (last), and ends
						// when there is no next mark or the next one has fewer; End wins over
						// Begin. For marks with one, two and two levels: mark 0 level 1 is Begin,
						// mark 1 has level 1 Continue and level 2 Begin, and mark 2 has both
						// levels End.
						if (i >= last)
							flag = BeamFlag.Begin;
						if (m >= markStubs.Length - 1 || markStubs[m + 1].Notes.Count != 1 ||
						    !markStubs[m + 1].Notes.All(n => BeatFragments.FlagCount(n.BeatFragment) >= i + 1))
							flag = BeamFlag.End;
						if (flag == BeamFlag.Begin)
							lastBegin = 1;
						else
							lastBegin++;
						ms.Beams ??= new BeamFlags();
						ms.Beams.SetBeam(flag, (ushort)(i + 1));
					}
				}
				foreach(var n in ms.Notes)
					n.Beams = ms.Beams; 
				last = count;
			}
		}
		
		public ChunkStub WithBeamGroup()
		{
			BeamGroup(PrimaryNotes);
			BeamGroup(PrimaryNotesRev);
			BeamGroup(SecondaryNotes);
			BeamGroup(SecondaryNotesRev);
			return this;
		}
		
		public static Tuple<ScaleNote[], ScaleNote[]> GetPrimarySecondary(ScaleNote[] notes, bool desc, bool contrary, int octaveOffset = -2, int spacing = 0 )
		{
			var priNotes = notes.Select(n => n.Clone(null, desc)).ToArray();
			// The secondary part uses the same notes, reversed and turned the other way when
			// contrary, and shifted by octaveOffset octaves (two down by default).
			var secNotes = (contrary ? notes.Reverse().ToArray() : notes.ToArray()).Select(n => 
				n.Clone((short)(n.Octave + octaveOffset), contrary ? !desc : desc)
			).ToArray();
			// A positive spacing rotates the primary part. With eight notes and spacing 2, it
			// plays indices 2 to 7 and then 1 to 2, with that tail raised two more octaves in the
			// note direction. Descending also moves the whole line two octaves down. The parts are
			// joined with Union, so clones that compare equal appear once.
			if (spacing > 0) // primary leads secondaries
			{
				var octaveDir = desc ? -1 : 1;
				var octaveMove = desc ? -2 : 0;
				priNotes = priNotes.Skip(spacing).Select(n => 
						n.Clone((short)(octaveMove + n.Octave))).Union(
					priNotes.Skip(1).Take(spacing).Select(n => 
						n.Clone((short)(octaveMove + n.Octave + 2 * octaveDir)))
				).ToArray();
			} 
			else  // secondaries leads primaries
			{ 
				// First and final markers are set only on a part that is not rotated, so spacing 0
				// marks both parts.
				priNotes.First().IsFirstNote = true;
				priNotes.Last().IsFinalNote = true;
			}
				
			if (spacing < 0)
			{
				var octaveDir = desc != contrary ? -1 : 1;
				var octaveMove = desc != contrary ? -1 : 0;
				// A negative spacing rotates the secondary part instead, and lead is the number of
				// notes skipped. For example, spacing -2 with desc equal to contrary gives lead 5:
				// indices 5 onward drop one octave and indices 1 to 5 rise one.
				var lead = desc != contrary ? Math.Abs(spacing) : 7 + spacing;
				secNotes = secNotes.Skip(lead).Select(n => 
						n.Clone((short)(octaveMove + n.Octave - octaveDir))).Union(
					secNotes.Skip(1).Take(lead).Select(n => 
						n.Clone((short)(octaveMove + n.Octave + octaveDir)))
				).ToArray();
			}
			else
			{
				secNotes.First().IsFirstNote = true;
				secNotes.Last().IsFinalNote = true;
			}

			return new Tuple<ScaleNote[], ScaleNote[]>(priNotes, secNotes);
		}
		
		public static ChunkStub ForChord(Chord chord, long? dur = null, short noteOctaveOffset = 0, int octaveOffset = -2)
		{
			var notes = chord.Notes.Select((n, i) =>
				new ScaleNote(n, (short) (chord.GetOctaveOffset(n, i) + noteOctaveOffset))).ToArray();
			return ForChord(chord, notes, dur, octaveOffset);
		}
		
		public static ChunkStub ForChord(Chord chord, ScaleNote[] notes, long? dur = null, int octaveOffset = -2)
		{
			var (priNotes, secNotes) = GetPrimarySecondary(notes, false, false, octaveOffset);
			// The whole note array forms a single row, so each part has one step whose mark sounds
			// the full chord.
			var priChord = new[] { priNotes };
			var secChord = new[] { secNotes };
			var s = new ChunkStub(priChord, secChord, null, dur);
			return s.WithChords(chord);
		}

		public static ChunkStub ForArpeggio(Chord chord, long? dur = null, short noteOctaveOffset = 0, int octaveOffset = -2)
		{
			var notes = chord.Notes.Select((n, i) =>
				new ScaleNote(n, (short) (chord.GetOctaveOffset(n, i) + noteOctaveOffset))).ToArray();
			// For a three-note chord, the middle note is joined on at the end through Union; it
			// adds a fourth step only if it does not compare equal to a note already present.
			if(chord.Notes.Count == 3)
				notes = notes.ToList().Union(new List<ScaleNote>()
				{
					new ScaleNote(chord.Notes[1], 
						(short) (chord.GetOctaveOffset(chord.Notes[1], 1) + noteOctaveOffset))
				}).ToArray();
			var (priNotes, secNotes) = GetPrimarySecondary(notes, false, false, octaveOffset);
			// Each note becomes its own row, so every step is a single-note mark.
			var priChord = priNotes.Select(n => new[]{n}).ToArray();
			var secChord = secNotes.Select(n => new[]{n}).ToArray();
			var s = new ChunkStub(priChord, secChord, null, dur);
			return s.WithChords(chord);
		}
		
		public ChunkStub[] CreateGroups(Chunker chunker) => 
			chunker.CreateGroups(this); 
		
		private static IMarkStub GetMark(ScaleNote[][] notes, int i, bool isPrimaryRight, int dur, IFingeringPattern fingering)
		{
			return MarkStub.ForScaleNotes(notes, i, isPrimaryRight, fingering,null).ForDuration(dur);
		}
		
		/// <summary>
		/// Each mark is cloned, keeping its own duration when positive and falling back to dur
		/// otherwise. Because the clones share note objects, this also rewrites those notes'
		/// BeatDuration.
		/// </summary>
		public MarkStub[] GetPrimaryMarks(long dur, bool isRev = false) => 
			(isRev ? PrimaryNotesRev : PrimaryNotes).Select((n, i) =>
					n.Clone().ForDuration(n.Duration > 0 ? n.Duration : dur))
				.ToArray();
		
		public MarkStub[] GetSecondaryMarks(long dur, bool isRev = false) => 
			(isRev ? SecondaryNotesRev : SecondaryNotes).Select((n, i) => 
					n.Clone().ForDuration(n.Duration > 0 ? n.Duration : dur))
				.ToArray();
		
		public override string ToString() => 
			$"{Chord?.RootNote} {BeatNumber}/{BeatDuration}={string.Join(", ", PrimaryNotes.Select(n => n.ToString()))}";
	}
}
