using System;
using System.Diagnostics;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Utils
{
    /// <summary>
    /// The running app: its environment, logger, services and origins. Building it makes its
    /// logger the process-wide <see cref="ZEnv.Log"/>.
    /// </summary>
    public abstract partial class ZApp : IDisposable
    {
        private readonly Func<IServiceProvider> _services;
        private IServiceProvider _serviceProvider;

        protected ZApp(string company, string domain, Func<IServiceProvider> services, ZEnvironment env, Func<ZLogBuilder> logFactory)
        {
            Company = company;
            Domain = domain;
            Env = env;
            _services = services;
            Uptimer = Stopwatch.StartNew();
            Log = logFactory?.Invoke()?.Build() ?? ZEnv.Log;
            ZEnv.Log = Log;
            Url = "https://" + domain;
        }

        public string Company { get; }

        public string Domain { get; }

        public ZEnvironment Env { get; }

        public IZLogger Log { get; }

        public string ClientId { get; set; }

        public IZAppSettings Settings { get; protected set; }

        public string Url { get; protected set; }

        public string ApiUrl { get; protected set; }

        public string Gql { get; protected set; }

        /// <summary>
        /// Runs from the app's construction.
        /// </summary>
        public Stopwatch Uptimer { get; }

        public TimeSpan Uptime => Uptimer.Elapsed;

        public IServiceProvider ServiceProvider => _serviceProvider ??= CreateServices();

        public bool IsDisposed { get; private set; }

        public virtual IServiceProvider CreateServices() => _services?.Invoke();

        /// <summary>
        /// Times the named function until the returned scope is disposed, and logs it.
        /// </summary>
        public virtual IDisposable Profile(string func) => new ProfileScope(Log, func);

        /// <summary>
        /// Logs the error; true when the app dealt with it, so it need not be thrown on.
        /// </summary>
        public virtual bool HandleZException(ZException e)
        {
            ZContexts.Error(e.Log ?? Log, e, "[APP] {type}: {message}", e.GetType().Name, e.Message);
            return false;
        }

        public virtual void Dispose()
        {
            IsDisposed = true;
            (_serviceProvider as IDisposable)?.Dispose();
        }

        private sealed class ProfileScope : IDisposable
        {
            private readonly IZLogger _log;
            private readonly string _func;
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

            public ProfileScope(IZLogger log, string func)
            {
                _log = log;
                _func = func;
            }

            public void Dispose() => ZContexts.Verbose(_log, "[PROFILE] {func} took {ms}ms", _func, _stopwatch.ElapsedMilliseconds);
        }
    }
}
