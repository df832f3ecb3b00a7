/*
 * Per-user score operations: delete a score by id, returning a Score, and process a source id into
 * a song import.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability;
using IZ.Core.Utils;
using Veldetro.Core.Users;

namespace Veldetro.Core.Songs.Scores {
  public interface IScoreProcessor {
    Task<Score> DeleteScore(TuneUser user, string scoreId);
    Task<SongImport> ProcessSourceId(TuneUser user, string sourceId);
  }
}
