/*
 * Filter for admin score lists: catalogue only or all, with Unknown at zero.
 */
using Veldetro.Core.Songs.Scores;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs.Scores {
  public enum AdminScoreFilter {
    Unknown = 0,
    Catalogue = 1,
    All = 2
  }
}
