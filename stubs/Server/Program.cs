// Stand-in for the program's server: the start, on the program's own type map and seeds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Serilog;
using Veldetro.Core;

namespace Veldetro.Server
{
    public static class Program
    {
        private class NoApi : IZTypeMap
        {
            public Dictionary<string, ZTypeDescriptor> ApiTypes { get; } = new();

            public Dictionary<Type, Dictionary<Type, Dictionary<string, ZMethodDescriptor>>> ApiMethods { get; } = new();

            public Dictionary<string, ZObjectDescriptor> ApiObjects { get; } = new();
        }

        /// <summary>The program's API type map, found by name while Core/Types is out of the build.</summary>
        public static IZTypeMap FindTypeMap()
        {
            Type map = typeof(TuneLib).Assembly.GetType("Veldetro.Core.Types.TuneTypeMap");
            return map == null ? new NoApi() : (IZTypeMap)Activator.CreateInstance(map);
        }

        public static async Task<int> Main(string[] args)
        {
            ServerSettings settings = ServerSettings.Load(args);
            Log.Logger = new LoggerConfiguration().MinimumLevel.Debug()
                .WriteTo.File(Path.Combine(AppContext.BaseDirectory, "logs", "server.log"))
                .CreateLogger();
            using var server = new StandInServer(settings, FindTypeMap());
            await server.Seed(TuneLib.DataSeeds);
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
    }
}
