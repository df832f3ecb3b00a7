// Stand-in for the program's server: its settings, from appsettings.json and the command line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using IZ.Core.Auth.Args;

namespace Veldetro.Server
{
    /// <summary>
    /// The port on 127.0.0.1, the session lifetimes and what /appsettings tells the client.
    /// </summary>
    public class ServerSettings
    {
        public int Port { get; set; } = 5080;

        public int SessionRenewalContract { get; set; } = 1;

        public double AccessTokenMinutes { get; set; } = 60;

        public double RefreshTokenDays { get; set; } = 30;

        public string TrafficType { get; set; } = "internal";

        /// <summary>
        /// Whether only released score versions are shown (ScoreVersionGate); of the seeds only
        /// the sheet-music catalogue starts released.
        /// </summary>
        public bool ScoreVersioning { get; set; }

        /// <summary>The version of the terms a sign-up accepts.</summary>
        public string TermsVersion { get; set; } = "2024-01-01";

        /// <summary>The administrators' accounts (user name, email, password), made at the start with role Admin.</summary>
        public List<SignUpArgs> Administrators { get; set; } = new List<SignUpArgs>();

        /// <summary>appsettings.json beside the server, then "-port N" (0: any free port).</summary>
        public static ServerSettings Load(string[] args)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "appsettings.json");
            ServerSettings settings = File.Exists(file)
                ? JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(file), new JsonSerializerOptions { PropertyNameCaseInsensitive = true })
                : new ServerSettings();
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "-port")
                {
                    settings.Port = int.Parse(args[i + 1]);
                }
            }
            return settings;
        }
    }
}
