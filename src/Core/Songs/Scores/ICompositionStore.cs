/*
 * Stores per-user compositions: read a score, save, export one revision in a chosen format, and
 * prune expired entries as of a given time, returning an int count. Read accepts a null revision,
 * while Export needs one.
 */
using System;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability;
using IZ.Core.Utils;
using Veldetro.Core.Users;

namespace Veldetro.Core.Songs.Scores {
  public interface ICompositionStore {
    Task<CompositionSaved> Read(TuneUser user, string scoreId, uint? revision);
    Task<CompositionSaved> Save(TuneUser user, CompositionSaveArgs args);
    Task<CompositionExport> Export(TuneUser user, string scoreId, Composition.CompositionFormat format, uint revision);
    Task<int> PruneExpired(DateTime now);
  }
}
