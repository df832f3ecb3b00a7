/*
 * Declares the data shapes for recorded compositions. These are raw events timed in seconds and
 * tagged with a take number, and a stored document that pairs settings with events and a per-take
 * map of values. There are also capture results, timed notices, and the derived forms used for
 * playback and notation. The only behavior is in property defaults.
 */
using System.Collections.Generic;
using System.Text.Json;
using IZ.Core.Contexts;
using Zenject;

namespace Veldetro.Core.Songs.Composition
{
	public sealed class CompositionCapture
	{
		public bool Accepted { get; set; }
		public string Reason { get; set; }
	}

	public sealed class CompositionEvent
	{
		/// <summary>
		/// ValidateEvent accepts kinds from NoteOn through Sustain only. It checks Semitone and
		/// Velocity against 0–127 for note events, and Control against 127 for Sustain.
		/// </summary>
		public CompositionEventKind Kind { get; set; }
		public double Seconds { get; set; }
		public short Semitone { get; set; }
		public byte Velocity { get; set; }
		public byte Control { get; set; }
		public int Take { get; set; }
	}

	public sealed class CompositionNotice
	{
		public double Seconds { get; set; }
		public string Code { get; set; } = "";
		public string Message { get; set; } = "";
	}

	public sealed class CompositionDocument
	{
		public CompositionSettings Settings { get; set; } = new CompositionSettings();
		public List<CompositionEvent> Events { get; set; } = new List<CompositionEvent>();
		/// <summary>
		/// Keyed by take number, the same number stored in CompositionEvent.Take.
		/// </summary>
		public Dictionary<int, double> TakeEnds { get; set; } = new Dictionary<int, double>();
	}

	public sealed class CompositionPlaybackEvent
	{
		public double Seconds { get; set; }
		public short Semitone { get; set; }
		/// <summary>
		/// Playback events that are not given a velocity sound at 100.
		/// </summary>
		public byte Velocity { get; set; } = 100;
		public bool Down { get; set; }
	}

	public sealed class CompositionPerformanceNote
	{
		public short Semitone { get; set; }
		public long BeatNumber { get; set; }
		public long BeatDuration { get; set; }
		public double StartSeconds { get; set; }
		public double NotationEndSeconds { get; set; }
		public double SoundingEndSeconds { get; set; }
		public int Staff { get; set; }
		public byte Velocity { get; set; }
	}
}
