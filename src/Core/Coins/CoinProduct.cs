using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Files;

namespace Veldetro.Core.Coins
{
    /// <summary>
    /// Something a user buys with coins: its title, its price in coins, the files it unlocks and
    /// the ledger rows that bought it.
    /// </summary>
    public class CoinProduct : ModelId
    {
        public string Title { get; set; }

        public ushort CoinCost { get; set; }

        public List<DataFile> Downloads { get; set; }

        public List<CoinTransaction> Transactions { get; set; }

        /// <summary>
        /// The analytics category of the product: a download when it unlocks files, else coins.
        /// </summary>
        [InputIgnore, OutputIgnore]
        public string ProductCategory => Downloads is { Count: > 0 } ? "download" : "coins";

        [ApiFormat("Full")]
        [ApiAuthorize(ZPolicy.Admin)]
        public Task<DataFile[]> GetDownloads() =>
            ResolveArray<DataFile>(Id, nameof(Downloads), nameof(DataFile.ProductId));

        [ApiFormat("Full")]
        [ApiAuthorize(ZPolicy.Admin)]
        public Task<CoinTransaction[]> GetTransactions() =>
            ResolveArray<CoinTransaction>(Id, nameof(Transactions), nameof(CoinTransaction.ProductId));
    }
}
