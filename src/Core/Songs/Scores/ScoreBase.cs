/*
 * Base for score components whose uuid is built from a parent uuid and their own child id. The
 * parent uuid is copied into the indexed ParentUuid column on every save.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs.Scores
{
    [ApiIndex(nameof(ParentUuid), IsUnique = false)]
    public abstract class ScoreBase<T> : ModelKey<T>, IModelChildren<T>, IAutoUpdate, IScoreComponent
    {
        public abstract string GetParentUuid();
        [MaxLength(255)]
        [ApiFormat("Full")]
        public string ParentUuid { get; set; }

        public virtual string GetChildId()
        {
            // A null Id throws here, because the child id is needed to form the uuid.
            return Id?.ToString() ?? throw new NullReferenceException(nameof(Id));
        }

        public virtual string GetScoreUuid()
        {
            return ModelId.CreateChildId(GetParentUuid(), GetChildId());
        }

        protected override string UuidId => GetScoreUuid();

        public void OnSavingData(DataState state)
        {
            ParentUuid = GetParentUuid();
        }

        /// <summary>
        /// Non-negative values are cast directly. Negative values are added to uint.MaxValue in
        /// long arithmetic, so -1 becomes 4294967294.
        /// </summary>
        public static uint ToUint(int val)
        {
            return val >= 0 ? (uint) val : (uint) (uint.MaxValue + val);
        }

        protected ScoreBase()
            : base((string)null)
        {
        }
    }

    public abstract class ScoreBase : ScoreBase<long>
    {
    }
}
