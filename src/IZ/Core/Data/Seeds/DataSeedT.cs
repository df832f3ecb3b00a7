using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace IZ.Core.Data.Seeds
{
    /// <summary>
    /// A seed of <typeparamref name="TModel"/> rows, one stub a row, matched to the stored rows by
    /// the stub's item id.
    /// </summary>
    public abstract class DataSeed<TModel, TStub> : DataSeed
        where TModel : class
        where TStub : DataStub<TModel>
    {
        private bool _ensured;

        public List<TStub> Stubs { get; private set; } = new();

        /// <summary>
        /// Every row the fetch query loaded, by id, with the stubs' rows once they are written.
        /// </summary>
        public Dictionary<string, TModel> Models { get; } = new(StringComparer.Ordinal);

        /// <summary>
        /// The stored rows of the stubs, in stub order.
        /// </summary>
        public List<TModel> DbModels => Stubs
            .Select(s => s.ItemId != null && Models.TryGetValue(s.ItemId, out var row) ? row : null)
            .Where(row => row != null).ToList();

        protected abstract Task<List<TStub>> GetStubs();

        protected virtual IZQueryable<TModel> FetchQuery() => Context.QueryFor<TModel>(null, DataModelTracking.Full);

        protected virtual Task BeforeStubsSaved() => Task.CompletedTask;

        protected override void BeginSeed()
        {
            _ensured = false;
        }

        protected override void Stub()
        {
            Stubs = GetStubs().GetAwaiter().GetResult();
            foreach (var stub in Stubs)
                stub.Stub(Context);
        }

        protected override Task Exec() => EnsureStubs(Context);

        /// <summary>
        /// Writes every stub into the store, once a seeding: a stub whose row is stored updates it,
        /// any other inserts one.
        /// </summary>
        protected async Task EnsureStubs(IZContext context)
        {
            if (_ensured) return;
            Stubs = await GetStubs();
            Models.Clear();
            foreach (var row in await FetchQuery().LoadDataModelsAsync(context))
                if (ZDataModels.IdOf(row) is string id)
                    Models[id] = row;
            foreach (var stub in Stubs)
            {
                var stored = stub.ItemId != null && Models.TryGetValue(stub.ItemId, out var row) ? row : null;
                var saved = await stub.Upsert(context, stored);
                if (stub.ItemId != null && saved != null) Models[stub.ItemId] = saved;
            }
            await BeforeStubsSaved();
            await context.Data.SaveSeedAsync();
            _ensured = true;
        }
    }
}
