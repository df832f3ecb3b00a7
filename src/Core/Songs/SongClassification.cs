/*
 * Song classes; Hidden is -1, and the rest run from 0 to 4.
 */
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs {
  public enum SongClassification {
    Hidden = -1,
    Music = 0,
    Exercise = 1,
    Improv = 2,
    Song = 3,
    LearnPlayTrumpet = 4
  }
}
