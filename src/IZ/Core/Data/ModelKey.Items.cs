using System.Text.Json.Serialization;
using IZ.Core.Data.Attributes;

namespace IZ.Core.Data
{
    public partial class ModelKey<T>
    {
        /// <summary>
        /// The key the model is stored and cached under: its uuid, since the id is unique only
        /// within the parent.
        /// </summary>
        [JsonIgnore, InputIgnore, OutputIgnore]
        public virtual string KeyId => Uuid;

        /// <summary>
        /// The id as an item of its parent's list.
        /// </summary>
        [JsonIgnore, InputIgnore, OutputIgnore]
        public virtual T ItemId => Id;
    }
}
