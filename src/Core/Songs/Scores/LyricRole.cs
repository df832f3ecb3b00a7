/*
 * Position of a lyric syllable: single, or the beginning, middle or end of a word.
 */
namespace Veldetro.Core.Songs.Scores {
  public enum LyricRole {
    Single = 0,
    Begin = 1,
    Middle = 2,
    End = 3
  }
}
