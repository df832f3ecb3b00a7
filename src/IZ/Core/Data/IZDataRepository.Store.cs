using System;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core.Contexts.Roles.Data;

namespace IZ.Core.Data
{
    public partial interface IZDataRepository
    {
        /// <summary>
        /// Whether a save would write anything: unsaved adds or removes, or tracked models changed since loaded.
        /// </summary>
        bool HasChanges { get; }

        ZDataChangeType GetEntityState(object model);

        /// <summary>
        /// Adds models (and lists of models) to be written by the next save.
        /// </summary>
        Task AddAsync<T>(params T[] models);

        Task RemoveAsync<T>(params T[] models);

        /// <summary>
        /// Writes the model at once, unless a model with its id is stored; true when written.
        /// </summary>
        Task<bool> InsertIfAbsentAsync<T>(T model);

        Task SaveAsync(CancellationToken cancellationToken = default);

        Task SaveSeedAsync();

        Task SaveIfNeededAsync();

        void Rollback();

        /// <summary>
        /// Runs the action alone for its owner, saving on success and rolling back on failure.
        /// </summary>
        Task<TResult> ExecuteAtomic<TLock, TResult>(TLock owner, Func<TLock, Task<TResult>> action);
    }
}
