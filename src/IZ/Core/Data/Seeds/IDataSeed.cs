using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace IZ.Core.Data.Seeds
{
    public interface IDataSeed
    {
        /// <summary>
        /// Whether the client builds this seed's stubs at start-up.
        /// </summary>
        bool StubOnClient { get; }

        bool IsStubbed { get; }

        /// <summary>
        /// Builds the seed's stubs in memory, without writing them to a store.
        /// </summary>
        void StubLibrary(IZContext context);

        /// <summary>
        /// Writes the seed into the context's store.
        /// </summary>
        Task SeedAsync(IZContext context);
    }
}
