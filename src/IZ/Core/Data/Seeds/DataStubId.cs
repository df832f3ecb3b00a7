using System.IO;
using IZ.Core.Contexts;

namespace IZ.Core.Data.Seeds
{
    /// <summary>
    /// A stub whose row has a known id.
    /// </summary>
    public abstract class DataStubId<T> : DataStub<T> where T : class
    {
        protected string _id;

        protected DataStubId(string id, T data = null) : base(data)
        {
            _id = id;
        }

        protected DataStubId(T data) : base(data)
        {
            _id = ZDataModels.IdOf(data) as string;
        }

        public override string ItemId => _id;

        /// <summary>
        /// Reads a json description beside the seed's files; a missing optional file gives an empty one.
        /// </summary>
        protected TMeta LoadMetaData<TMeta>(IZContext context, string path, bool optional = false) where TMeta : new()
        {
            if (!File.Exists(path))
            {
                if (optional) return new TMeta();
                throw new FileNotFoundException($"Seed {ItemId} is missing {path}", path);
            }
            return context.DeserializeObject<TMeta>(File.ReadAllText(path));
        }
    }
}
