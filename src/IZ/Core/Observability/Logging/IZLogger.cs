/*
 * Implementers supply only the two Write overloads and ForContext. Every level-named method below
 * is a default that forwards to the matching Write overload with its level, with or without an
 * exception, so filtering or formatting done in Write applies to all of them.
 */
using System;

namespace IZ.Core.Observability.Logging
{
    public interface IZLogger
    {
        /// <summary>
        /// Every convenience method ends here, so an implementation that filters by level sees each
        /// call in this method or its exception overload.
        /// </summary>
        void Write(ZEventLevel level, string template, params object[] args);

        void Write(ZEventLevel level, Exception e, string template, params object[] args);

        /// <summary>
        /// Returns a logger tied to the given type; the enricher is optional and defaults to null.
        /// </summary>
        IZLogger ForContext(Type context, IEventEnricher enricher = null);

        void Verbose(string template, params object[] args) => Write(ZEventLevel.Verbose, template, args);

        void Verbose(Exception e, string template, params object[] args) => Write(ZEventLevel.Verbose, e, template, args);

        void Debug(string template, params object[] args) => Write(ZEventLevel.Debug, template, args);

        void Debug(Exception e, string template, params object[] args) => Write(ZEventLevel.Debug, e, template, args);

        /// <summary>
        /// Writes at ZEventLevel.Info, which has the same value as ZEventLevel.Information.
        /// </summary>
        void Information(string template, params object[] args) => Write(ZEventLevel.Info, template, args);

        void Information(Exception e, string template, params object[] args) => Write(ZEventLevel.Info, e, template, args);

        void Warning(string template, params object[] args) => Write(ZEventLevel.Warning, template, args);

        void Warning(Exception e, string template, params object[] args) => Write(ZEventLevel.Warning, e, template, args);

        void Error(string template, params object[] args) => Write(ZEventLevel.Error, template, args);

        void Error(Exception e, string template, params object[] args) => Write(ZEventLevel.Error, e, template, args);

        void Fatal(string template, params object[] args) => Write(ZEventLevel.Fatal, template, args);

        void Fatal(Exception e, string template, params object[] args) => Write(ZEventLevel.Fatal, e, template, args);
    }
}
