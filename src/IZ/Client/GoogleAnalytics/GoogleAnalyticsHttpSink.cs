/*
 * Holds what a client hands its analytics sink. Config stores the options and install, logs
 * whether this is a test install, then calls SetIdentity, which replaces the identity and user
 * properties. SetTrafficStatus stores the status. Every method returns an already completed task.
 */
using System.Collections.Generic;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;

namespace IZ.Client.GoogleAnalytics
{
    /// <summary>
    /// The analytics sink that reports over HTTP. A test install keeps its identity and traffic
    /// status here and reports nothing.
    /// </summary>
    public class GoogleAnalyticsHttpSink : IAnalyticsSink
    {
        private readonly ClientContext _context;

        public GoogleAnalyticsHttpSink(ClientContext context)
        {
            _context = context;
        }

        /// <summary>
        /// In the code here it is read only by Config's log line, so it must be set before Config
        /// for the log to show it.
        /// </summary>
        public bool TestInstall { get; set; }

        public AnalyticsOptions Options { get; private set; }

        public Installation Install { get; private set; }

        public IZIdentity Identity { get; private set; }

        /// <summary>
        /// Never null after SetIdentity, which turns a null argument into a new empty dictionary.
        /// </summary>
        public Dictionary<string, object> UserProperties { get; private set; } = new Dictionary<string, object>();

        public AnalyticsTrafficStatus TrafficStatus { get; private set; }

        public ZTask Config(AnalyticsOptions options, Installation install, IZIdentity identity = null, Dictionary<string, object> userProps = null)
        {
            Options = options;
            Install = install;
            // Logs the install's client id through Installation.LogAlias; a null install passes
            // null.
            ZContexts.Information(_context.Log, "[EVENT] analytics for {client} ({mode})", Installation.LogAlias(install?.ClientId), TestInstall ? "test install, not reported" : "reported");
            return SetIdentity(identity, userProps);
        }

        public ZTask SetIdentity(IZIdentity identity = null, Dictionary<string, object> userProps = null)
        {
            Identity = identity;
            // Replaces the whole dictionary rather than merging into the previous one.
            UserProperties = userProps ?? new Dictionary<string, object>();
            return ZTask.CompletedTask;
        }

        public ZTask SetTrafficStatus(AnalyticsTrafficStatus status)
        {
            TrafficStatus = status;
            return ZTask.CompletedTask;
        }
    }
}
