/*
 * Models a product bought with coins: category, title, cost and two collections. The two resolvers
 * are admin-only and in the Full format. Each loads the downloads or transactions whose ProductId
 * matches this product's Id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Files;

namespace Veldetro.Core.Coins
{
    /// <summary>
    /// Something bought with coins: its downloads and the transactions that bought it.
    /// </summary>
    public class CoinProduct : ModelId
    {
        public string ProductCategory { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// As a ushort, the cost cannot be negative and tops out at 65535 coins.
        /// </summary>
        public ushort CoinCost { get; set; }
        public List<DataFile> Downloads { get; set; } = new();
        public List<CoinTransaction> Transactions { get; set; } = new();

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
