using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace IZ.Core.Data
{
    /// <summary>
    /// A model keyed by a <typeparamref name="T"/> that is unique only within its parent; its
    /// uuid is given, or made by the type from its parent's.
    /// </summary>
    public partial class ModelKey<T> : TransientObject
    {
        public const string Full = ApiFormat.Full;
        public const string Score = "Score";

        private readonly string _uuid;

        public ModelKey()
        {
        }

        public ModelKey(IZContext context) : base(context)
        {
        }

        public ModelKey(string uuid, IZContext context = null) : base(context)
        {
            _uuid = uuid;
        }

        public virtual T Id { get; set; }

        protected override string UuidId => _uuid;

        public override string ToString() => $"<{GetType().Name}#{Uuid} />";
    }
}
