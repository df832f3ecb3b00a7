using System;
using IZ.Core.Data;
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

        public DateTime CreatedAt { get; set; }

        public bool IsReceive => CoinAmount > 0;

        public bool IsSpend => CoinAmount < 0;
    }
}
