using System.IO;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Xml.MusicXml;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace Veldetro.Midi.Songs;

/// <summary>
/// Registers the MIDI reader with the local score import.
/// </summary>
public static class MidiLocalImport
{
	public static void Register()
	{
		LocalScoreImport.UseMidi(Read);
	}

	/// <summary>
	/// Parse a Standard MIDI File into a song. Malformed bytes and
	/// oversized songs (too many tracks or note-on events) both surface
	/// as a parameter exception.
	/// </summary>
	public static Score Read(IZContext context, byte[] bytes)
	{
		MidiFile file;
		try
		{
			// Opened read-only so parsing cannot alter the caller's buffer.
			using var stream = new MemoryStream(bytes, false);
			file = MidiFile.Read(stream);
		}
		catch (System.Exception ex)
		{
			// Any parse failure, whatever its type, becomes a parameter exception with the
			// original as inner exception.
			throw new ParameterZException(context, "malformed MIDI: " + ex.Message, ex);
		}
		int tracks = 0, notes = 0;
		// Only track chunks count; other chunk types are skipped.
		foreach (var chunk in file.Chunks)
		    if (chunk is TrackChunk track)
		    {
				tracks++;
				foreach (var e in track.Events)
				    if (e is NoteOnEvent) notes++;
		    }
		// Limits are exclusive: 64 tracks or 200000 note-ons still pass, 65 or 200001 fail.
		if (tracks > 64 || notes > 200000)
		    throw new ParameterZException(context,
			    MusicXmlLimits.BoundMessage(tracks, 0, notes), null);
		return MidiSongs.SongVariantFromMidiFile(context, file);
	}
}
