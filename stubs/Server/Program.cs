// Stand-in for the program's server: the start, on the program's own type map and seeds.
using System;
using System.IO;
using System.Threading.Tasks;
using Serilog;
using Veldetro.Core;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Types;

namespace Veldetro.Server
{
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            ServerSettings settings = ServerSettings.Load(args);
            Log.Logger = new LoggerConfiguration().MinimumLevel.Debug()
                .WriteTo.File(Path.Combine(AppContext.BaseDirectory, "logs", "server.log"))
                .CreateLogger();
            ScoreVersionGate.IsEnabled = settings.ScoreVersioning;
            using var server = new StandInServer(settings, new TuneTypeMap());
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
