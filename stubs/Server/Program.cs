// Stand-in for the program's server: the start, on the program's own type map and seeds.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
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
            var catalogue = TuneLib.SheetMusicSeed.AllScores.Select(s => s.Id).ToList();
            foreach (Score score in await server.RootContext.QueryFor<Score>().Filter(s => catalogue.Contains(s.Id) && s.ReleasedVersionNumber == null).LoadDataModelsAsync())
                score.ReleasedVersionNumber = 1;
            await server.RootContext.Data.SaveAsync();
            server.Start();
            Console.WriteLine($"Listening on {server.Origin}");
            var stopped = new TaskCompletionSource();
            Console.CancelKeyPress += (_, e) =>
            {
                e.Cancel = true;
                stopped.TrySetResult();
            };
            using var terminated = PosixSignalRegistration.Create(PosixSignal.SIGTERM, signal =>
            {
                signal.Cancel = true;
                stopped.TrySetResult();
            });
            await stopped.Task;
            return 0;
        }
    }
}
