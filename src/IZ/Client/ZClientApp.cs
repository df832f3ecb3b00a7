using System;
using System.Linq;
using IZ.Core;
using IZ.Core.Api.Fragments;
using IZ.Core.Assets;
using IZ.Core.Contexts;
using IZ.Core.Game;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;

namespace IZ.Client
{
    /// <summary>
    /// A client app: its settings loaded when it is built, its origins (the app, API and
    /// GraphQL endpoint, assets and auth), then its services prepared.
    /// </summary>
    public abstract class ZClientApp : ZApp
    {
        private readonly Func<IZContext, ZTask<IZAppSettings>> _appSettings;
        private bool _developmentOrigins;

        protected ZClientApp(string company, string domain, Func<IZContext, ZTask<IZAppSettings>> appSettings,
            Func<IServiceProvider> services, ZEnvironment env, Func<ZLogBuilder> logFactory, ZTarget? target = null)
            : base(company, domain, services, env, logFactory)
        {
            _appSettings = appSettings;
            Target = target ?? ZTarget.PublicApp;
            SetOrigins(Url, Url);
            Auth = new ZAuthOptions { PublicUrl = Url, PrivateUrl = Url };
        }

        public ZTarget Target { get; }

        public ZAuthOptions Auth { get; private set; }

        public string AssetsUrl { get; private set; }

        public bool IsBuilt { get; private set; }

        public bool IsPrepared { get; private set; }

        /// <summary>
        /// Loads the settings; the origins (unless a development deployment is bound) and the auth
        /// options (with a public origin) they carry replace the defaults.
        /// </summary>
        protected virtual async ZTask BuildAsync()
        {
            Settings = _appSettings == null ? null : await _appSettings(new ZContext(null, Log));
            string url = SettingsText("Url");
            if (!_developmentOrigins && !string.IsNullOrEmpty(url))
            {
                SetOrigins(url.TrimEnd('/'), AssetsUrl == Url ? url.TrimEnd('/') : AssetsUrl);
                ApiUrl = SettingsText("ApiUrl")?.TrimEnd('/') ?? Url;
                Gql = SettingsText("Gql") ?? ApiUrl + "/graphql";
            }
            var auth = Settings?.GetType().GetProperties()
                .FirstOrDefault(p => p.PropertyType == typeof(ZAuthOptions) && p.GetIndexParameters().Length == 0)
                ?.GetValue(Settings) as ZAuthOptions;
            if (!string.IsNullOrEmpty(auth?.PublicUrl))
            {
                auth.PrivateUrl ??= auth.PublicUrl;
                Auth = auth;
            }
            Storage = Settings?.GetType().GetProperties()
                .FirstOrDefault(p => p.PropertyType == typeof(ApplicationStorage) && p.GetIndexParameters().Length == 0)
                ?.GetValue(Settings) as ApplicationStorage ?? Storage;
            if (Storage?.Assets is BaseAssetProvider assets)
            {
                assets.Origin ??= AssetsUrl;
            }
            IsBuilt = true;
            ZContexts.Information(Log, "[APP] built {env} {target}: {gql}", Env, Target, Gql);
        }

        /// <summary>A text setting of the given name, when the settings carry it.</summary>
        private string SettingsText(string name)
        {
            string value = Settings?.GetType().GetProperty(name)?.GetValue(Settings) as string;
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }

        /// <summary>Creates the services, which need the built settings and origins.</summary>
        protected virtual ZTask PrepareAsync()
        {
            if (!IsBuilt)
            {
                throw new InvalidOperationException("The app is prepared after it is built");
            }
            IServiceProvider services = ServiceProvider;
            IsPrepared = true;
            ZContexts.Information(Log, "[APP] prepared; services {services}", services?.GetType().Name);
            return ZTask.CompletedTask;
        }

        /// <summary>Points the app at another deployment: its app origin serves the API and GraphQL.</summary>
        public void ConfigureDevelopmentOrigins(string app, string assets)
        {
            SetOrigins(app.TrimEnd('/'), (assets ?? app).TrimEnd('/'));
            _developmentOrigins = true;
            if (Storage?.Assets is BaseAssetProvider provider)
            {
                provider.Origin = AssetsUrl;
            }
            ZContexts.Information(Log, "[APP] origins {url}, assets {assets}", Url, AssetsUrl);
        }

        private void SetOrigins(string app, string assets)
        {
            Url = app;
            ApiUrl = app;
            Gql = app + "/graphql";
            AssetsUrl = assets;
        }
    }
}
