/*
 * Score hash as one int, plus a list of int hash codes.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Songs.Scores {
  public interface IScoreHash {
    List<int> ScoreHashCodes { get; }
    int ScoreHash { get; set; }
  }
}
