using System;
using System.Reflection;
using IZ.Core.Observability.Logging;
using LORVOTIA.Logging.SerilogLogging;

namespace IZ.Core
{
    /// <summary>
    /// Process-wide values: the clock, the app's logger and the product name.
    /// </summary>
    public static class ZEnv
    {
        private static IZLogger _log;

        public static DateTime Now => DateTime.UtcNow;

        /// <summary>
        /// The running app's logger; before an app sets one, Serilog's global logger.
        /// </summary>
        public static IZLogger Log
        {
            get => _log ??= new SerilogLogger(Serilog.Log.Logger);
            set => _log = value;
        }

        public static string ProductName { get; set; } = Assembly.GetEntryAssembly()?.GetName().Name;
    }
}
