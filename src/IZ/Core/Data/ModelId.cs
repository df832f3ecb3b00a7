using System;
using System.Security.Cryptography;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace IZ.Core.Data
{
    /// <summary>
    /// A model identified by a string id. Child ids are the parent id and the child's key joined by
    /// a separator.
    /// </summary>
    public partial class ModelId : DataObject, IItemizable
    {
        public const string ChildSeparator = ".";

        private const string IdChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        public ModelId()
        {
        }

        public ModelId(IZContext context, string id = null) : base(context)
        {
            Id = id;
        }

        public virtual string Id { get; set; }

        /// <summary>
        /// The id as the key the model is stored and cached under.
        /// </summary>
        [JsonIgnore, InputIgnore, OutputIgnore]
        public virtual string KeyId => Id;

        /// <summary>
        /// The id as an item of a list.
        /// </summary>
        [JsonIgnore, InputIgnore, OutputIgnore]
        public virtual string ItemId => Id;

        protected override string UuidId => Id;

        /// <summary>
        /// A random alphanumeric id.
        /// </summary>
        public static string GenerateId(int length = 16)
        {
            if (length <= 0) throw new ArgumentOutOfRangeException(nameof(length));
            var chars = new char[length];
            for (var i = 0; i < length; i++) chars[i] = IdChars[RandomNumberGenerator.GetInt32(IdChars.Length)];
            return new string(chars);
        }

        public static string CreateChildId(string parentId, string childId, string separator = ChildSeparator)
        {
            if (string.IsNullOrEmpty(parentId)) return childId;
            return parentId + separator + childId;
        }

        /// <summary>
        /// Splits an id into its parent id and its last child key; an id without a separator has no
        /// parent.
        /// </summary>
        public static (string, string) RemoveLastChild(string id, string separator = ChildSeparator)
        {
            var at = id?.LastIndexOf(separator, StringComparison.Ordinal) ?? -1;
            if (at < 0) return (null, id);
            return (id.Substring(0, at), id.Substring(at + separator.Length));
        }

        public override string ToString() => $"<{GetType().Name}#{Id} />";
    }
}
