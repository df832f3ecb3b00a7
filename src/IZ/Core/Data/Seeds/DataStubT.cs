using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace IZ.Core.Data.Seeds
{
    /// <summary>
    /// The seed description of one <typeparamref name="T"/>: <see cref="StubData"/> is the model it
    /// describes, <see cref="Data"/> the stored row once it has been written (the stub's model until then).
    /// </summary>
    public abstract class DataStub<T> : DataStub where T : class
    {
        private IZContext _context;
        private T _stubData;
        private T _data;

        protected DataStub(T data)
        {
            _stubData = data;
        }

        public abstract string ItemId { get; }

        public T StubData => _stubData ??= CreateStub(_context);

        public T Data
        {
            get => _data ?? StubData;
            protected set => _data = value;
        }

        /// <summary>
        /// The stored row this stub wrote, or null before it has.
        /// </summary>
        public T DbData { get; private set; }

        /// <summary>
        /// The stub's model, built once, in the given context.
        /// </summary>
        public T Stub(IZContext context)
        {
            _context ??= context;
            var data = StubData;
            if (data is TransientObject { Context: null } transient) transient.Context = context;
            return data;
        }

        protected virtual T CreateStub(IZContext context) => context.CreateModelId<T>(ItemId);

        /// <summary>
        /// Writes the stub into the store: over <paramref name="existing"/> when given, else as a new
        /// row (under <paramref name="parent"/> when given).
        /// </summary>
        public async Task<T> Upsert(IZContext context, T existing, object parent = null)
        {
            var isInsert = existing == null;
            var data = existing ?? Stub(context);
            if (parent != null && ZDataModels.ParentProperty(data.GetType(), parent.GetType()) is { } property
                && property.GetValue(data) == null)
                property.SetValue(data, parent);
            Data = data;
            DbData = data;
            await UpdateDataModel(context, data, isInsert);
            if (isInsert) await context.Data.AddAsync(data);
            return data;
        }

        protected virtual Task UpdateDataModel(IZContext context, T dbData, bool isInsert)
        {
            if (!ReferenceEquals(dbData, StubData)) CopyStubDataValues(dbData);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Copies what the stub sets onto the stored row: its values, and the children the row is missing.
        /// </summary>
        protected virtual void CopyStubDataValues(T destData) => ZDataModels.CopyModel(StubData, destData);
    }
}
