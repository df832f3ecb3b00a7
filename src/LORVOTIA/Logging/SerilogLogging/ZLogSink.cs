using IZ.Core.Data.Attributes;
using Serilog.Core;
using System.Collections.Generic;

namespace LORVOTIA.Logging.SerilogLogging
{
    /// <summary>
    /// Simple, pluggable sink that is ALWAYS added as a static singleton to Serilog
    /// </summary>
    [ApiDocs("Simple, pluggable sink that is ALWAYS added as a static singleton to Serilog")]
    public class ZLogSink : ILogEventSink
    {
        private readonly List<ILogEventSink> _delegates = new();
        public static ZLogSink Singleton = new();

        /// <summary>
        /// The private constructor keeps Singleton as the only instance.
        /// </summary>
        private ZLogSink()
        {

        }

        public void Emit(global::Serilog.Events.LogEvent logEvent)
        {
            // Each event goes to every added sink, in the order they were added.
            foreach (var del in _delegates)
                del.Emit(logEvent);
        }

        /// <summary>
        /// Adding the same sink twice makes it receive every event twice.
        /// </summary>
        public void AddSink(ILogEventSink sink) => _delegates.Add(sink);
    }
}
