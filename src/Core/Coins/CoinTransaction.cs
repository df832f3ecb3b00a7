using System;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Core.Coins
{
    /// <summary>
    /// One row of a user's coin ledger: coins received (positive) or spent (negative).
    /// </summary>
    public class CoinTransaction : UserModelId, ICreatedAt
    {
        public int CoinAmount { get; set; }

        public CoinTransactionType TransactionType { get; set; }

        public string ProductId { get; set; }

        public CoinProduct Product { get; set; }

        /// <summary>
        /// What the coins were paid for outside the shop, such as a lesson challenge.
        /// </summary>
        public string ExternalId { get; set; }

        public DateTime CreatedAt { get; set; }

        public bool IsReceive => CoinAmount > 0;

        public bool IsSpend => CoinAmount < 0;

        [ApiFormat(null, "Lite", "Me")]
        public Task<CoinProduct> GetProduct() => ResolveLocalId<CoinProduct>(nameof(Product)).Optional();

        /// <summary>
        /// Credits the coins to the user with a ledger row of the type for the external id; null, with
        /// nothing paid, when the amount is zero or <paramref name="maxPerExternalId"/> rows of that type
        /// already pay the same id.
        /// </summary>
        public static async Task<CoinTransaction> Reward(TuneUser user, CoinTransactionType type, ushort amount,
            string externalId, int maxPerExternalId)
        {
            if (amount == 0) return null;
            var context = user.Context;
            var paid = await context.QueryFor<CoinTransaction>()
                .Filter(t => t.UserId == user.Id && t.TransactionType == type && t.ExternalId == externalId)
                .LoadCountAsync();
            if (paid >= maxPerExternalId) return null;
            var reward = context.CreateModelId<CoinTransaction>();
            reward.UserId = user.Id;
            reward.User = user;
            reward.TransactionType = type;
            reward.CoinAmount = amount;
            reward.ExternalId = externalId;
            reward.CreatedAt = ZEnv.Now;
            user.Coins += amount;
            await context.Data.AddAsync(reward);
            return reward;
        }
    }
}
