using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using IZ.Client.Queries;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Fragments;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Geo;
using IZ.Core.Observability.Analytics;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Microsoft.Extensions.DependencyInjection;

namespace IZ.Client
{
    /// <summary>
    /// The root context of a client app: its services, the identity it acts as (the stored
    /// session, else the install as a visitor) and its start: startup tasks (the first of which
    /// restores the session from the server), then ready tasks.
    /// </summary>
    public abstract class ClientContext : IZRootContext, IServiceScope
    {
        /// <summary>The API query that answers the current session for an install.</summary>
        public const string CurrentSessionField = "currentSession";

        /// <summary>The API mutation that ends the current session.</summary>
        public const string LogoutField = "logout";

        private readonly IServiceProvider _services;
        private readonly CancellationTokenSource _shutdown = new CancellationTokenSource();
        private readonly TaskCompletionSource<bool> _started = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        private readonly ConcurrentDictionary<string, Stopwatch> _taskTimers = new ConcurrentDictionary<string, Stopwatch>();
        private IIdentityStore _subscribed;
        private IZSession _identitySession;
        private IZIdentity _identity;

        protected ClientContext(ZApp app, IServiceProvider services, IZLogger logger = null)
        {
            App = app;
            _services = services;
            Log = logger ?? app?.Log ?? ZEnv.Log;
        }

        public IZContext Context => this;

        public ZApp App { get; }

        public IZLogger Log { get; }

        public virtual IServiceProvider ServiceProvider => _services;

        public IZDataRepository Data => Context.GetService<IZDataRepository>();

        public IZRootContext Root => this;

        public CancellationToken CancellationToken => _shutdown.Token;

        public Dictionary<string, object> DataBag { get; } = new Dictionary<string, object>();

        public IZAnalytics Analytics => Context.GetService<IZAnalytics>();

        public IIdentityStore IdentityStore => Context.GetRequiredService<IIdentityStore>();

        public Installation Install { get; protected set; }

        public IAnalyticsSink AnalyticsSink { get; private set; }

        public ZPageViews PageViews { get; } = new ZPageViews();

        /// <summary>The signed-in session's identity, else the install's visitor identity.</summary>
        public IZIdentity CurrentIdentity
        {
            get
            {
                IZSession session = Context.GetService<IIdentityStore>()?.CurrentSession;
                if (session == null)
                {
                    return GetVisitorIdentity();
                }
                if (!ReferenceEquals(session, _identitySession))
                {
                    _identitySession = session;
                    _identity = new ClientIdentity(session);
                }
                return _identity;
            }
        }

        public bool IsStarted { get; private set; }

        /// <summary>Whether the first ask for the session has ended, whatever its answer.</summary>
        public bool IsSessionRestored { get; private set; }

        public bool IsShutDown { get; private set; }

        public virtual bool IsRunning => IsStarted && !IsShutDown;

        /// <summary>What stopped the start, if anything did.</summary>
        public Exception StartupException { get; private set; }

        /// <summary>Completes when the start has ended, whether or not it succeeded.</summary>
        public ZTask AwaitStart() => _started.Task;

        /// <summary>A context for one action: this context's services, app and identity, a log labelled with the action's type.</summary>
        public IZContext ScopeAction(Type action) => new ActionContext(this, Log.ForContext(action));

        public async ZTask Startup(Installation install, IAnalyticsSink sink)
        {
            Install = install;
            AnalyticsSink = sink;
            StartTaskTimer(nameof(Startup));
            try
            {
                _subscribed = IdentityStore;
                _subscribed.OnUserIdentityChanged += OnIdentityChanged;
                await ZTask.WhenAll(GetStartupTasks());
                await ZTask.WhenAll(GetReadyTasks());
                IsStarted = !IsShutDown;
                if (sink != null)
                {
                    await sink.Config(GetAnalyticsOptions(), install, CurrentIdentity, GetUserAnalyticsProperties());
                }
            }
            catch (Exception e)
            {
                StartupException = e;
                ZContexts.Error(Log, e, "[START] client start failed: {message}", e.Message);
            }
            finally
            {
                StopTaskTimer(nameof(Startup), null, StartupException == null ? "ok" : "failed");
                _started.TrySetResult(true);
            }
        }

        /// <summary>The analytics options the app's settings carry, if any.</summary>
        private AnalyticsOptions GetAnalyticsOptions() => App?.Settings?.GetType().GetProperties()
            .FirstOrDefault(p => p.PropertyType == typeof(AnalyticsOptions) && p.GetIndexParameters().Length == 0)
            ?.GetValue(App.Settings) as AnalyticsOptions;

        /// <summary>Run first, together; the base restores the session.</summary>
        protected virtual List<ZTask> GetStartupTasks() => new List<ZTask> { RestoreSession(false) };

        /// <summary>Run once the startup tasks are done.</summary>
        protected virtual List<ZTask> GetReadyTasks() => new List<ZTask>();

        protected virtual Dictionary<string, object> GetUserAnalyticsProperties() => new Dictionary<string, object>();

        protected virtual ZVisitorIdentity GetVisitorIdentity() => new ZVisitorIdentity(this, App?.ClientId);

        /// <summary>
        /// Asks the server who this client is and keeps the answer. A refresh is the user's own
        /// request and fails loudly; otherwise an unreachable server leaves the stored session.
        /// </summary>
        protected async ZTask RestoreSession(bool refresh)
        {
            try
            {
                IZSession session;
                try
                {
                    session = await RestoreUserSession();
                }
                catch (Exception e) when (!refresh && !GraphErrors.IsIdentityRejection(e))
                {
                    ZContexts.Warning(Log, e, "[SESSION] restore failed; keeping the stored session: {message}", e.Message);
                    return;
                }
                catch (Exception e) when (GraphErrors.IsIdentityRejection(e))
                {
                    ZContexts.Warning(Log, "[SESSION] the stored session was refused; continuing as a visitor");
                    IdentityStore.UpdateUserSession(null);
                    if (refresh)
                    {
                        throw;
                    }
                    return;
                }
                IdentityStore.UpdateUserSession(session);
            }
            finally
            {
                IsSessionRestored = true;
            }
        }

        /// <summary>The server's current session for this install (the API's currentSession query).</summary>
        protected virtual async ZTask<IZSession> RestoreUserSession() =>
            await ExecuteField(typeof(ZQueryBase), CurrentSessionField, "Me") as IZSession;

        /// <summary>Ends the session on the server, then here, whatever the server said.</summary>
        public virtual async ZTask Logout()
        {
            try
            {
                await ExecuteField(typeof(ZMutationBase), LogoutField, null);
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, e, "[AUTH] logout not confirmed by the server: {message}", e.Message);
            }
            IdentityStore.UpdateUserSession(null);
        }

        /// <summary>
        /// Calls an API field that the framework relies on but the app's groups declare, with the
        /// install passed to a parameter named install.
        /// </summary>
        private async ZTask<object> ExecuteField(Type kind, string field, string resultSet)
        {
            IZTypeMap typeMap = Context.GetRequiredService<IZTypeMap>();
            IServerConnection connection = Context.GetRequiredService<IServerConnection>();
            var group = typeMap.ApiMethods.TryGetValue(kind, out var groups)
                ? groups.FirstOrDefault(g => g.Value.ContainsKey(field)) : default;
            if (group.Key == null)
            {
                throw new InvalidOperationException($"The API has no {kind.Name} field {field}");
            }
            ZMethodDescriptor method = group.Value[field];
            object[] args = method.Parameters.Select(p => p.Name == "install" ? Install : null).ToArray();
            var request = new ExecutionResult(this, new ExecutionPlan(this, typeMap, group.Key, method.Name, new ResultSet(resultSet)), args);
            string body = await connection.Send(request);
            using JsonDocument answer = JsonDocument.Parse(body);
            List<GraphError> errors = ExecutionResult.ReadErrors(answer.RootElement);
            if (errors.Count > 0)
            {
                throw new GraphException(this, request.OperationName, errors);
            }
            return answer.RootElement.TryGetProperty("data", out JsonElement data) && data.ValueKind == JsonValueKind.Object
                   && data.TryGetProperty(request.Plan.FieldName, out JsonElement value)
                ? ZApiJson.FromJson(typeMap, value, method.ReturnType, this) : null;
        }

        private void OnIdentityChanged(object sender, IZIdentity identity)
        {
            AnalyticsSink?.SetIdentity(identity, GetUserAnalyticsProperties()).Forget();
        }

        public void StartTaskTimer(string name, string step = null) =>
            _taskTimers[TimerKey(name, step)] = Stopwatch.StartNew();

        public void StopTaskTimer(string name, string step = null, string outcome = null, Exception error = null)
        {
            if (_taskTimers.TryRemove(TimerKey(name, step), out Stopwatch watch))
            {
                ZContexts.Debug(Log, "[TASK] {task} took {ms}ms {outcome}", TimerKey(name, step), watch.ElapsedMilliseconds, outcome ?? error?.Message ?? "");
            }
        }

        private static string TimerKey(string name, string step) => step == null ? name : name + "." + step;

        private sealed class ActionContext : ZContext
        {
            private readonly ClientContext _root;

            public ActionContext(ClientContext root, IZLogger log) : base(root.ServiceProvider, log, root.CancellationToken)
            {
                _root = root;
            }

            public override IZDataRepository Data => _root.Data;

            public override ZApp App => _root.App;

            public override IZIdentity CurrentIdentity => _root.CurrentIdentity;

            public override IZRootContext Root => _root;
        }

        public virtual void Dispose()
        {
            if (IsShutDown)
            {
                return;
            }
            IsShutDown = true;
            if (_subscribed != null)
            {
                _subscribed.OnUserIdentityChanged -= OnIdentityChanged;
            }
            _shutdown.Cancel();
            _started.TrySetResult(true);
        }
    }
}
