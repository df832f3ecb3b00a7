/*
 * Splits one ChunkStub into consecutive groups. CreateGroups gives the subclass every mark not yet
 * covered, relabels the chord on the group it returns, and advances by that group's Size.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs.Chunkers {
  public abstract class Chunker {
    private readonly KeySignature _keySignature;

    protected abstract ChunkStub CreateGroup(MarkStub[] pri, MarkStub[] sec, MarkStub[] priRev,
        MarkStub[] secRev, ChunkStub orig, List<ChunkStub> created, int i);

    protected Chunker(KeySignature keySignature) {
      _keySignature = keySignature;
    }

    public ChunkStub[] CreateGroups(ChunkStub chunkStub) {
      List<ChunkStub> rets = new();
      // The loop ends once every primary note is covered by a group.
      for (int i = 0; i < chunkStub.PrimaryNotes.Length; ) {
        var chunk = CreateGroup(chunkStub.PrimaryNotes.Skip(i).ToArray(),
          chunkStub.SecondaryNotes.Skip(i).ToArray(),
          chunkStub.PrimaryNotesRev.Skip(i).ToArray(),
          chunkStub.SecondaryNotesRev.Skip(i).ToArray(),
          chunkStub, rets, i);
        chunk = DetermineChords(chunkStub, chunk);
        rets.Add(chunk);
        // A group with Size 0 or less is still kept, but it ends the loop, since i would otherwise
        // never advance.
        i += chunk.Size;
        if (chunk.Size <= 0) {
          break;
        }
      }

      return rets.ToArray();
    }

    /// <summary>
    /// When the group's first secondary mark has exactly one pitched note, the chord becomes a
    /// unison on that note's name in this key with no bass; otherwise the original chunk's chord
    /// and bass carry over.
    /// </summary>
    protected virtual ChunkStub DetermineChords(ChunkStub orig, ChunkStub chunk) {
      if (chunk.SecondaryNotes.Any()) {
        var secNotes = chunk.SecondaryNotes.First().Notes.Where(n => n.Pitch != null).ToList();
        if (secNotes.Count == 1) {
          Chord chord = new KeyedChord(
            _keySignature.Scale.GetNoteProperName(secNotes.First().Pitch.NoteName),
            MusicInterval.Unison, _keySignature, 0);
          return chunk.WithChords(chord, null);
        }
      }

      return chunk.WithChords(orig.Chord, orig.Bass);
    }
  }
}
