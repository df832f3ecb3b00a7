// Stand-in for the program's server: the start, on the program's own type map and seeds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Data.Seeds;
using IZ.Core.Utils;

namespace Veldetro.Server
{
    public static class Program
    {
        private class NoApi : IZTypeMap
        {
            public Dictionary<string, IZ.Core.Api.Types.ZTypeDescriptor> ApiTypes { get; } = new();

            public Dictionary<Type, Dictionary<Type, Dictionary<string, IZ.Core.Api.Types.ZMethodDescriptor>>> ApiMethods { get; } = new();

            public Dictionary<string, IZ.Core.Api.Types.ZObjectDescriptor> ApiObjects { get; } = new();
        }

        public static async Task<int> Main(string[] args)
        {
            ServerSettings settings = ServerSettings.Load(args);
            IZTypeMap typeMap = FindTypeMap();
            if (typeMap == null)
            {
                Console.Error.WriteLine("The program's build holds no API type map: every GraphQL field is refused");
                typeMap = new NoApi();
            }
            using var server = new StandInServer(settings, typeMap);
            await server.Seed(FindSeeds());
            server.Start();
            Console.WriteLine($"Listening on {server.Origin}");
            var stopped = new TaskCompletionSource();
            Console.CancelKeyPress += (_, e) =>
            {
                e.Cancel = true;
                stopped.TrySetResult();
            };
            AppDomain.CurrentDomain.ProcessExit += (_, _) => stopped.TrySetResult();
            await stopped.Task;
            return 0;
        }

        /// <summary>The program's API type map (TuneTypeMap), when its build holds one.</summary>
        public static IZTypeMap FindTypeMap()
        {
            Type map = typeof(ZApp).Assembly.GetTypes()
                .FirstOrDefault(t => typeof(IZTypeMap).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
            return map == null ? null : (IZTypeMap)Activator.CreateInstance(map);
        }

        /// <summary>The program's data seeds in their order (TuneLib.DataSeeds), when its build holds them.</summary>
        public static IEnumerable<IDataSeed> FindSeeds() =>
            typeof(ZApp).Assembly.GetType("Veldetro.Core.TuneLib")?
                .GetProperty("DataSeeds", BindingFlags.Public | BindingFlags.Static)?
                .GetValue(null) as IEnumerable<IDataSeed> ?? Array.Empty<IDataSeed>();
    }
}
