using System.Threading.Tasks;
using IZ.Core.Data.Seeds;

namespace Veldetro.Core.Coins.Seed
{
    /// <summary>
    /// The coin products the app ships with: this version ships none, so there is nothing to stub or write.
    /// </summary>
    public class CoinProductSeed : DataSeed
    {
        protected override void Stub()
        {
        }

        protected override Task Exec() => Task.CompletedTask;
    }
}
