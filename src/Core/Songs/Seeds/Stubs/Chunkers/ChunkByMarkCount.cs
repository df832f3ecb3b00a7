/*
 * Cuts a chunk's marks into groups whose sizes cycle through the given list; for example, sizes
 * {2, 3} over seven marks request groups of 2, 3, then 2.
 */
using System.Linq;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs.Chunkers {
  public class ChunkByMarkCount : Chunker {
    private readonly int[] _groupSizes;

    public ChunkByMarkCount(KeySignature key, params int[] groupSizes) : base(key) {
      _groupSizes = groupSizes.ToArray();
    }

    protected override ChunkStub CreateGroup(MarkStub[] pri, MarkStub[] sec, MarkStub[] priRev,
        MarkStub[] secRev, ChunkStub orig, System.Collections.Generic.List<ChunkStub> created, int i) {
      // The nth group uses entry n mod length, so an empty list throws DivideByZeroException here,
      // and Take clips the last group to whatever marks remain.
      var groupSize = _groupSizes[created.Count % _groupSizes.Length];
      var chunk = new ChunkStub(pri.Take(groupSize).ToArray(), sec.Take(groupSize).ToArray(),
        priRev.Take(groupSize).ToArray(), secRev.Take(groupSize).ToArray());
      return chunk;
    }
  }
}
