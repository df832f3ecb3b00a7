using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Data.Seeds
{
    /// <summary>
    /// Data the app ships with. The client stubs it in memory; a server seeds it into its store.
    /// </summary>
    public abstract class DataSeed : IDataSeed
    {
        public IZContext Context { get; private set; }

        /// <summary>
        /// The context of the seed that last began stubbing or seeding.
        /// </summary>
        public static IZContext DataContext { get; private set; }

        public IZLogger Log => (Context?.Log ?? ZEnv.Log)?.ForContext(GetType());

        public virtual bool StubOnClient => false;

        public bool IsStubbed { get; private set; }

        public void StubLibrary(IZContext context)
        {
            Context = DataContext = context;
            Stub();
            IsStubbed = true;
        }

        public async Task SeedAsync(IZContext context)
        {
            Context = DataContext = context;
            BeginSeed();
            await Exec();
            IsStubbed = true;
        }

        /// <summary>
        /// Seeds again, as on a fresh start, e.g. once the files it reads have changed.
        /// </summary>
        public Task ReExec(IZContext context) => SeedAsync(context);

        protected virtual void BeginSeed()
        {
        }

        protected abstract void Stub();

        protected abstract Task Exec();
    }
}
