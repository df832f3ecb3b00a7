/*
 * Groups note stubs that sound together into one mark with a shared duration, beams and clef, and
 * builds such marks from rows of scale notes.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs 
{
	public static class MarkStubs
	{
		public static MarkStub Clone(this IMarkStub stub)
		{
			// The clone gets a new list, but it holds the same note objects and the same BeamFlags
			// instance as the source.
			var clone = new MarkStub(stub.Notes.ToArray()).ForDuration(stub.Duration);
			clone.Clef = stub.Clef;
			clone.Beams = stub.Beams;
			return clone;
		}
	}

	public class MarkStub : DataStub, IMarkStub 
	{
		public List<INoteStub> Notes { get; }
		public BeamFlags Beams { get; set; }
		public ushort Voice { get; set;  }  
		public long Duration 
		{ 
			get => _duration;
			// Setting Duration pushes the value to every note's BeatDuration.
			set {
				_duration = value;
				foreach (var note in Notes)
					note.BeatDuration = value;
			} 
		}
		private long _duration;
		
		public ClefSign? Clef { get; set; }
		
		public MarkStub(params INoteStub[] notes)
		{ 
			Notes = notes.ToList(); 
			// A new mark starts with the longest note's duration (0 when empty) and takes the
			// beams of the first note that has any.
			_duration = notes.Any() ? notes.Max(n => n.Duration) : 0;
			Beams = notes.FirstOrDefault(n => n.Beams != null)?.Beams;
		}

		public MarkStub WithNote(NoteStub note)
		{
			Notes.Add(note);
			if (Beams == null && note.Beams != null)
			{
				Beams = note.Beams;
			}

			// The duration is recomputed through the field, so the notes' BeatDuration is not
			// rewritten here.
			_duration = Notes.Max(n => n.Duration);
			return this;
		}

		public MarkStub WithNote(NoteProperName name, ushort? noteOctave = null) => 
			WithNote(new NoteStub(name, noteOctave));
		
		public MarkStub ForDuration(long beats) 
		{	if(beats <= 0) return this;
			Duration = beats;
			return this; 
		}

		public static MarkStub ForScaleNotes(ScaleNote[][] notes, int i, bool isPrimaryRight, IFingeringPattern fingering, ushort? noteOctave)
		{
			var stub = new MarkStub();
			for (int k = 0; k < notes[i].Length; k++)
			{
				// Row i yields one note stub per note, assigned to the right hand when
				// isPrimaryRight.
				var nStub = new NoteStub(notes[i][k], noteOctave).ForRightHand(isPrimaryRight);
				if(fingering != null)
					nStub = nStub.WithFingering(fingering);
				stub.WithNote(nStub);
			}
			return stub; 
		} 
		
		public override string ToString() => $"<MarkStub NoteCount={Notes.Count} Duration={Duration}>";
	}
}
