/*
 * Adapts the IZLogger interface onto a Serilog ILogger. Each Write maps the ZEventLevel to a
 * Serilog level and passes the template, arguments and optional exception straight through.
 * ForContext returns a new wrapper around a Serilog child logger, so the parent logger is left
 * unchanged. SerilogEnricher wraps an IEventEnricher so that it can be attached to a context
 * logger as a Serilog enricher.
 */
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Serilog;
using Serilog.Core;
using System;
using S = Serilog;

namespace LORVOTIA.Logging.SerilogLogging
{
    public class SerilogEnricher : ILogEventEnricher
    {
        private readonly IEventEnricher _eventEnricher;

        public SerilogEnricher(IEventEnricher eventEnricher)
        {
            _eventEnricher = eventEnricher;
        }

        public void Enrich(Serilog.Events.LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            
        }
    }


    /// <summary>
    /// Wrapper around Serilog logger
    /// </summary>
    public class SerilogLogger : IZLogger, IAmInternal
    {
        private readonly ILogger _logger;

        public SerilogLogger(ILogger logger)
        {
            _logger = logger;
        }

        public void Write(ZEventLevel level, string template, params object[] args)
        {
            // Serilog fills the template placeholders from args in order.
            _logger.Write(GetLevel(level), template, args);
        }

        public void Write(ZEventLevel level, Exception e, string template, params object[] args)
        {
            _logger.Write(GetLevel(level), e, template, args);
        }

        public IZLogger ForContext(Type context, IEventEnricher enricher = null)
        {
            // The child logger tags its events with the given type as their source context.
            var contextLogger = _logger.ForContext(context);
            // The enricher is attached only to this child logger, not to the parent.
            if (enricher is not null)
                contextLogger = contextLogger.ForContext(new SerilogEnricher(enricher));
            return new SerilogLogger(contextLogger);
        }

        /// <summary>
        /// Any level without an explicit match, including future enum values, is logged as
        /// Information.
        /// </summary>
        private Serilog.Events.LogEventLevel GetLevel(ZEventLevel level) =>
            level switch 
            {
                ZEventLevel.Verbose => S.Events.LogEventLevel.Verbose,
                ZEventLevel.Debug => S.Events.LogEventLevel.Debug,
                ZEventLevel.Info => S.Events.LogEventLevel.Information,
                ZEventLevel.Warning => S.Events.LogEventLevel.Warning,
                ZEventLevel.Error => S.Events.LogEventLevel.Error,
                ZEventLevel.Fatal => S.Events.LogEventLevel.Fatal,
                _ => S.Events.LogEventLevel.Information,
            };

    }
}
