using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;
using Veldetro.Core;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Xml.MusicXml;

/// <summary>
/// Options for reading a score.
/// </summary>
public class SheetMusicReadingOptions : TransientObject
{
	/// <summary>
	/// Initializes a new instance of the <see cref="SheetMusicReadingOptions"/> class.
	/// </summary>
	public SheetMusicReadingOptions() : base(null)
	{
	}

	/// <summary>
	/// When to read fingering directions.
	/// </summary>
	public FeatureFlag AddFingering { get; set; } = FeatureFlag.Never;

	/// <summary>
	/// Context-specific tempo, in beats per minute.
	/// </summary>
	public ushort? Bpm { get; set; }

	/// <summary>
	/// Raw chunk points. Format: {bar-number}[-{voice}[-{voice-offset-from-staff-divisor}]]
	/// </summary>
	public List<string> Chunks { get; set; } = [];

	/// <summary>
	/// Chunk points split out from all the chunks, with whitespace trimmmed.
	/// </summary>
	public List<string> ChunkPoints
	{
		get
		{
			// The result is built once and cached. Changing Chunks afterwards does not update
			// ChunkPoints or RawChunkPoints.
			_chunkPoints ??= Chunks.SelectMany(c => c.Split(" ")).Select(c => c.Trim()).Where(c => c.Length > 0).ToList();
			return _chunkPoints;
		}
	}
	private List<string>? _chunkPoints;

	/// <summary>
	/// The maximum total duration, or <c>null</c> for all of them.
	/// </summary>
	public long? MaxChunkBeatDuration { get; set; }

	/// <summary>
	/// The maximum total marks, or <c>null</c> for all of them.
	/// </summary>
	public long? MaxChunkMarks { get; set; }

	/// <summary>
	/// The maximum total measures, or <c>null</c> for all of them.
	/// </summary>
	public long? MaxChunkMeasures { get; set; }

	/// <summary>
	/// The default melody voice, taken from the third ':'-separated field of the first chunk point, if any.
	/// </summary>
	public ushort? DefaultMelodyVoice
	{
		get
		{
			if (!RawChunkPoints.Any()) return null;
			string[] parts = RawChunkPoints.First().Split(':');
			// Throws when the third ':' field is present but is not a valid ushort.
			return parts.Length > 2 && parts[2].Length > 0 ? ushort.Parse(parts[2]) : null;
		}
	}

	/// <summary>
	/// If chunks points have leading '+'s or trailing '!'s, this is all the chunk points without
	/// those leaders and trailers.
	/// </summary>
	public List<string> RawChunkPoints
	{
		get
		{
			// Only the '+' prefixes and '!' suffixes are removed. For example, "++12-2!" becomes
			// "12-2".
			_rawChunkPoints ??= ChunkPoints.Select(c => c.TrimStart('+').TrimEnd('!')).ToList();
			return _rawChunkPoints;
		}
	}
	private List<string>? _rawChunkPoints;

	/// <summary>
	/// Gets chunk point.
	/// </summary>
	private Tuple<ulong, ushort> GetChunkPoint(string c)
	{
		// Only the bar number and the first voice field are read. A missing voice gives 0, and
		// text that does not parse throws.
		var parts = c.Split('-');
		return new Tuple<ulong, ushort>(ulong.Parse(parts[0]), parts.Length > 1 ? ushort.Parse(parts[1]) : (ushort)0);
	}

	/// <summary>
	/// Optional identifier for the reading.
	/// </summary>
	public string? Id { get; set; }

	public string? Title { get; set; }

	/// <summary>
	/// Logging control.
	/// </summary>
	public LoggingFlags Logging { get; set; }
		= LoggingFlags.Warning |
		  LoggingFlags.Error |
		  LoggingFlags.Exceptions;

	/// <summary>
	/// The skill level to play at.
	/// </summary>
	public Skills.Levels.SkillLevel? Skill { get; set; }

	/// <summary>
	/// The song name.
	/// </summary>
	public string? SongName { get; set; }

	/// <summary>
	/// The suggested music genres of the song.
	/// </summary>
	public List<Sounds.MusicGenre> Genres { get; set; } = [];
}
