using System;
using System.Threading.Tasks;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;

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
        /// The payment provider's id of the purchase that brought the coins, if any.
        /// </summary>
        public string ExternalId { get; set; }

        public DateTime CreatedAt { get; set; }

        public bool IsReceive => CoinAmount > 0;

        public bool IsSpend => CoinAmount < 0;

        [ApiFormat(null, "Lite", "Me")]
        public Task<CoinProduct> GetProduct() => ResolveLocalId<CoinProduct>(nameof(Product)).Optional();
    }
}
