/*
 * Checks that loggers built by SerilogZLogBuilder turn ZContexts calls into Serilog events. Each
 * test attaches an in-memory sink, logs through a built logger, a context or the global sink
 * singleton, and then asserts on the level, rendered text, exception and source-context property.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using LORVOTIA.Logging.SerilogLogging;
using Serilog.Core;
using Serilog.Events;
using Xunit;

namespace Program.Tests.Foundation
{
    public class LoggingTests
    {
        /// <summary>
        /// Keeps every emitted event in order. Emit locks the list, and readers that may race with
        /// other loggers take the same lock before copying it.
        /// </summary>
        private class Collect : ILogEventSink
        {
            public readonly List<LogEvent> Events = new();

            public void Emit(LogEvent logEvent)
            {
                lock (Events) Events.Add(logEvent);
            }
        }

        [Fact]
        public void ZContextsLinesReachTheSerilogLogger()
        {
            var sink = new Collect();
            // Adds the sink to the default configuration; the type check after it expects the
            // built logger to be exactly SerilogLogger.
            var log = SerilogZLogBuilder.GetDefault().WriteTo(c => c.Sink(sink)).Build();
            Assert.IsType<SerilogLogger>(log);

            ZContexts.Information(log, "[TEST] hello {name}", "world");
            ZContexts.Warning(new ZContext(null, log), new InvalidOperationException("boom"), "[TEST] {n} failed", 3);

            Assert.Equal(2, sink.Events.Count);
            Assert.Equal(LogEventLevel.Information, sink.Events[0].Level);
            // Serilog renders a string property in quotes, so "world" comes back as \"world\"; the
            // integer in the next test renders without quotes.
            Assert.Equal("[TEST] hello \"world\"", sink.Events[0].RenderMessage());
            Assert.Equal(LogEventLevel.Warning, sink.Events[1].Level);
            Assert.Equal("boom", sink.Events[1].Exception.Message);
        }

        [Fact]
        public void BuiltLoggersAlsoFeedTheSinkSingleton()
        {
            var shared = new Collect();
            // The singleton is shared by the whole process, so other tests' events can land here
            // too; the check below therefore uses Contains rather than a count.
            ZLogSink.Singleton.AddSink(shared);
            var log = SerilogZLogBuilder.GetDefault().Build();

            ZContexts.Error(log, "[TEST] shared {id}", 7);

            List<LogEvent> seen;
            // Copies the list under its lock before asserting, since other loggers can still be
            // emitting into it.
            lock (shared.Events) seen = new List<LogEvent>(shared.Events);
            Assert.Contains(seen, e => e.Level == LogEventLevel.Error && e.RenderMessage() == "[TEST] shared 7");
        }

        [Fact]
        public void ForContextTagsTheSourceType()
        {
            var sink = new Collect();
            var log = SerilogZLogBuilder.GetDefault().WriteTo(c => c.Sink(sink)).Build().ForContext(typeof(LoggingTests));

            log.Debug("[TEST] tagged");

            // The SourceContext property prints as a quoted string; Trim strips the quotes before
            // it is compared with the type's full name.
            Assert.Equal(typeof(LoggingTests).FullName, sink.Events[0].Properties["SourceContext"].ToString().Trim('"'));
        }
    }
}
