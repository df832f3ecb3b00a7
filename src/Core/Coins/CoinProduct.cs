using System.Collections.Generic;
using IZ.Core.Data;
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
        public ushort CoinCost { get; set; }
        public List<DataFile> Downloads { get; set; } = new();
        public List<CoinTransaction> Transactions { get; set; } = new();
    }
}
