using System;
using IZ.Core.Observability.Logging;
using Serilog;
using Serilog.Configuration;

namespace LORVOTIA.Logging.SerilogLogging
{
    /// <summary>
    /// Builds the app's logger on a Serilog configuration. The built logger always writes to
    /// <see cref="ZLogSink.Singleton"/> besides the sinks added here.
    /// </summary>
    public class SerilogZLogBuilder : ZLogBuilder
    {
        private readonly LoggerConfiguration _configuration;

        public SerilogZLogBuilder(LoggerConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Every level, with properties from the log context.
        /// </summary>
        public static SerilogZLogBuilder GetDefault() =>
            new(new LoggerConfiguration().MinimumLevel.Verbose().Enrich.FromLogContext().Destructure.ToMaximumDepth(4).Destructure.ToMaximumCollectionCount(16));

        public SerilogZLogBuilder WriteTo(Func<LoggerSinkConfiguration, LoggerConfiguration> sink)
        {
            sink(_configuration.WriteTo);
            return this;
        }

        public override ZLogBuilder TransformObject<T>(Func<T, object> transform)
        {
            _configuration.Destructure.ByTransforming(transform);
            return this;
        }

        /// <summary>
        /// A builder builds one logger.
        /// </summary>
        public override IZLogger Build() =>
            new SerilogLogger(_configuration.WriteTo.Sink(ZLogSink.Singleton).CreateLogger());
    }
}
