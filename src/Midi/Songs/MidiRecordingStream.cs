/*
 * Replays the events of the given MIDI track chunks through the base event stream, then rewrites a
 * ScorePart from the notes it produced. The constructor keeps the file's tempo map and copies its
 * opening tempo and time signature into composition settings. StartRecording runs Convert, which
 * walks each track's timed events with the clock set in seconds and ends by calling StopRecording.
 * StopRecording turns the played notes into note-on/note-off pairs, builds a score from them and
 * copies that score's first part into ScorePart. The _converted flag makes conversion happen once
 * until Clear resets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melanchall.DryWetMidi.Core;
using Melanchall.DryWetMidi.Interaction;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Composition;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using IZ.Core.Exceptions;
using Veldetro.Core.Time;

namespace Veldetro.Midi.Songs;

public class MidiRecordingStream : MidiEventStream, IRecordingStream
{
	private bool _converted;
	private decimal _currentTime;
	private readonly TempoMap _tempoMap;
	private readonly TrackChunk[] _trackChunks;
	private readonly CompositionSettings _settings = new();

	public MidiRecordingStream(IZ.Core.Contexts.IZContext context, ScorePart scorePart, MidiFile file, params TrackChunk[] trackChunk) : base(context)
	{
		_trackChunks = trackChunk;
		_tempoMap = file.GetTempoMap();
		ScorePart = scorePart;
		// The staves are written on the file's opening tempo and meter; without them MIDI's own
		// defaults, 120 bpm in 4/4, are the settings' defaults too.
		var opening = file.Chunks.OfType<TrackChunk>().SelectMany(t => t.GetTimedEvents()).Where(e => e.Time == 0).Select(e => e.Event).ToList();
		// A tempo event gives microseconds per quarter note, so 500000 becomes 60000000 / 500000 =
		// 120 bpm.
		if (opening.OfType<SetTempoEvent>().FirstOrDefault() is { } tempo) _settings.Bpm = 60000000d / tempo.MicrosecondsPerQuarterNote;
		if (opening.OfType<TimeSignatureEvent>().FirstOrDefault() is { } meter)
		{
			_settings.Numerator = meter.Numerator;
			_settings.Denominator = meter.Denominator;
		}
	}

	public ScorePart ScorePart { get; }
	public override decimal RawTime => _currentTime;

	public void ShowVirtualKeys(bool waitForMe, params NotePitch[] pitches)
	{
	}

	public IEnumerator<PlayedNote> GetEnumerator()
	{
		return Notes.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return Notes.GetEnumerator();
	}

	public string DeviceName => null;

	public PlayedNote this[int index] => Notes[index];

	public decimal Td => CurrentTime;

	public bool IsActive => !_converted;

	public override void StartRecording(bool reset = false)
	{
		base.StartRecording(reset);
		Convert();
	}

	protected override object HandleMidiEvent(MidiEvent midiEvent)
	{
		object note = null;
		if (midiEvent is SequenceTrackNameEvent nameEvent)
		{
			// A track name renames the part and is kept from the base handler, so it yields no
			// note.
			ScorePart.Name = nameEvent.Text;
		}
		else
		{
			note = base.HandleMidiEvent(midiEvent);
		}

		return note;
	}

	internal ScorePart Convert()
	{
		if (_converted) return ScorePart;
		// The flag is set before the loop, so a call made during replay returns the part instead
		// of replaying again.
		_converted = true;
		foreach (var trackChunk in _trackChunks)
		{
			var timedEvents = trackChunk.GetTimedEvents();
			// Each track starts with fresh per-staff state.
			ResetForStaff();
			foreach (var timedEvent in timedEvents)
			{
				// Tick positions go through the tempo map to metric time, and microseconds become
				// seconds, so 1500000 becomes 1.5.
				_currentTime = (decimal)timedEvent.TimeAs<MetricTimeSpan>(_tempoMap).TotalMicroseconds / 1000000;
				HandleMidiEvent(timedEvent.Event);
			}
		}

		// The staves are written by StopRecording, so conversion both replays the events and
		// writes the part.
		StopRecording();
		return ScorePart;
	}

	/// <summary>
	/// Writes the replayed notes into the part's staves and measures, as a composition take is
	/// written; a take the builder refuses refuses the file.
	/// </summary>
	public override void StopRecording()
	{
		base.StopRecording();
		// Each played note yields a note-on at its start time and a note-off at its end time, the
		// same form a live composition take produces.
		var events = Notes.SelectMany(n => new[]
		{
			new CompositionEvent { Kind = CompositionEventKind.NoteOn, Semitone = n.Semitone, Velocity = (byte)n.Velocity, Seconds = (double)n.TimeStart },
			new CompositionEvent { Kind = CompositionEventKind.NoteOff, Semitone = n.Semitone, Seconds = (double)n.TimeEnd.Value },
		}).ToList();
		var built = CompositionScoreBuilder.Build(Context, events, _settings);
		// A refusal from the builder becomes a parameter exception, so the whole import fails.
		if (built.Refused != null) throw new ParameterZException(Context, built.Refused, null);
		var written = built.Score.Parts[0];
		ScorePart.Staves = written.Staves;
		ScorePart.Changes = written.Changes;
		ScorePart.Spans = written.Spans;
		ScorePart.Segments.Clear();
		// The segments are rebuilt only after the staves are replaced, so they describe the new
		// content.
		ScorePart.Segments.Add(ScoreSegment.ForScorePart(ScorePart));
		ScorePart.FinalizeCreation();
	}

	protected override void Clear()
	{
		base.Clear();
		ScorePart.Staves.Clear();
		// Resetting the flag lets a later StartRecording convert the tracks again.
		_converted = false;
	}
}
