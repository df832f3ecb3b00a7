using System;
using System.IO;
using System.Text;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Utils;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Core.Songs;

/// <summary>
/// Reads a music file from bytes already held on this device. Nothing is fetched and
/// nothing is stored; the caller decides whether anything is kept afterwards.
/// </summary>
public static class LocalScoreImport
{
	// MIDI reading is supplied from outside; without it MIDI files are refused.
	static Func<IZContext, byte[], Score> _readMidi;

	/// <summary>
	/// Replaces any reader set before; passing null turns MIDI files away again.
	/// </summary>
	public static void UseMidi(Func<IZContext, byte[], Score> read) => _readMidi = read;

	/// <summary>
	/// Files that are empty, too large or of a kind that is not allowed are turned away, and
	/// any failure while reading comes back as a refusal with a reason instead of an exception.
	/// </summary>
	public static async ZTask<LocalScoreImportResult> FromBytes(IZContext context, byte[] bytes, string fileName)
	{
		// An empty or null file is refused before its name is even looked at.
		if (bytes is null || bytes.Length == 0) return LocalScoreImportResult.Refuse("the file is empty");
		// The limit is 10 MiB, 10 * 1024 * 1024 = 10,485,760 bytes; a file of exactly that size
		// still passes.
		if (bytes.Length > 10 * 1024 * 1024)
			return LocalScoreImportResult.Refuse("that file is larger than the limit");

		try
		{
			var extension = Path.GetExtension(fileName ?? "").ToLowerInvariant();
			var data = bytes;
			// The zip signature is trusted even when the name says otherwise, so a renamed .mxl
			// archive is still unpacked before anything else looks at it.
			if (LooksLikeZip(data) || extension == ".mxl")
				data = MxlArchive.Extract(context, data);

			// The MThd header alone is enough to make this MIDI, whatever the file is called.
			if (LooksLikeMidi(data) || extension is ".mid" or ".midi")
			{
				if (_readMidi == null) return LocalScoreImportResult.Refuse("MIDI import is not available");
				return Finish(_readMidi(context, data));
			}

			// A file with no extension gets through here and is read as MusicXML.
			if (extension.Length > 0 && extension is not (".xml" or ".musicxml" or ".mxl"))
				return LocalScoreImportResult.Refuse("that file type is not allowed");

			// Runs before the text is decoded, so a file over the limits is turned away without
			// being parsed.
			MusicXmlLimits.Count(context, data);
			var options = new SheetMusicReadingOptions
			{
				Context = context,
				AddFingering = FeatureFlag.Never
			};
			// A leading byte order mark is removed because it would otherwise sit in front of the
			// XML declaration.
			var result = await MusicXmlSongs.ScoreFromMusicXmlString(
				context, Encoding.UTF8.GetString(data).TrimStart('\uFEFF'), options, null,
				string.IsNullOrWhiteSpace(fileName) ? null : Path.GetFileName(fileName));
			return Finish(result.Score);
		}
		catch (ParameterZException e)
		{
			return LocalScoreImportResult.Refuse(e.Message);
		}
		catch (Exception e)
		{
			// Any other failure is also turned into a refusal, so this method never throws.
			return LocalScoreImportResult.Refuse(e.Message);
		}
	}

	static LocalScoreImportResult Finish(Score score)
	{
		// A score with no parts counts as empty, just like no score at all.
		if (score == null || score.Parts.Count == 0) return LocalScoreImportResult.Refuse("that file has no music");
		return LocalScoreImportResult.Ready(score);
	}

	static bool LooksLikeZip(byte[] bytes) =>
		bytes.Length >= 4 && bytes[0] == 0x50 && bytes[1] == 0x4B;

	static bool LooksLikeMidi(byte[] bytes) =>
		bytes.Length >= 4 && bytes[0] == 'M' && bytes[1] == 'T' && bytes[2] == 'h' && bytes[3] == 'd';
}

public sealed class LocalScoreImportResult
{
	public Score Score { get; private set; }

	/// <summary>
	/// Set when the bytes did not produce a score. Carries the reader's own words so a
	/// user can be told why, rather than that the import failed somewhere.
	/// </summary>
	public string Refusal { get; private set; }

	/// <summary>
	/// Both are checked because a refused result still has Score null but Refusal set.
	/// </summary>
	public bool Ok => Score != null && Refusal == null;

	public static LocalScoreImportResult Ready(Score score) => new() { Score = score };

	public static LocalScoreImportResult Refuse(string reason) => new() { Refusal = reason };
}
