/*
 * Registers the client app and its root context under each of their types, along with the sitemap,
 * navigator, settings and query stack. AddTuneClient registers the given instances directly, while
 * the navigator and settings are factories read from the context and app when first resolved.
 * AddTuneQueries adds the type map, takes the connection factory, and builds the server connection
 * from the registered IZContext and IHttpConnection, so an IZContext must be registered, as
 * AddTuneClient does.
 */
using System;
using IZ.Client;
using IZ.Client.Queries;
using IZ.Core.Api;
using IZ.Core.Api.Fragments;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using StrawberryShake;
using Veldetro.Client;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Types;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class TuneServiceCollectionExtensions
    {
        /// <summary>The app, its root context (as every context type) and its navigator and settings.</summary>
        public static IServiceCollection AddTuneClient<TApp, TContext, TNavigator>(this IServiceCollection services, TApp app, TContext context)
            where TApp : TuneClientApp
            where TContext : TuneClientContext
            where TNavigator : TuneClientNavigator
        {
            services.AddSingleton(app);
            // Each line makes the same object answer for another service type; drop one and that
            // type can no longer be resolved.
            services.AddSingleton<TuneClientApp>(app);
            services.AddSingleton<ZClientApp>(app);
            services.AddSingleton<ZApp>(app);
            services.AddSingleton(context);
            services.AddSingleton<TuneClientContext>(context);
            services.AddSingleton<ClientContext>(context);
            services.AddSingleton<IZRootContext>(context);
            services.AddSingleton<IZContext>(context);
            services.AddSingleton<TuneSitemap>();
            services.AddSingleton<IZ.Core.Navigation.Sitemap>(sp => sp.GetRequiredService<TuneSitemap>());
            // Read from the context on first resolve and cast to TNavigator; the cast throws if
            // the context's navigator is of another type.
            services.AddSingleton(_ => (TNavigator)context.ClientNavigator);
            services.AddSingleton(_ => context.ClientNavigator);
            services.AddSingleton(_ => app.Settings);
            services.AddSingleton(_ => (TuneClientAppSettings)app.Settings);
            // Resolves to the TuneClientCache registration, which this method does not add, so
            // TuneClientCache must be registered for IZClientCache to resolve.
            services.AddSingleton<IZClientCache>(sp => sp.GetRequiredService<TuneClientCache>());
            return services;
        }

        /// <summary>
        /// Requests through the API's type map, sent as GraphQL over the given connection; a
        /// subscription opens a socket from ZQueries' builder.
        /// </summary>
        public static IServiceCollection AddTuneQueries<TConnection>(this IServiceCollection services, Func<IServiceProvider, TConnection> connection)
            where TConnection : class, IHttpConnection
        {
            services.AddSingleton<IZTypeMap, TuneTypeMap>();
            services.AddSingleton<IHttpConnection>(connection);
            // Built from the provider on first resolve, so it uses whichever IZContext and
            // IHttpConnection are registered at that time.
            services.AddSingleton<IServerConnection>(sp =>
                new GraphServerConnection(sp.GetRequiredService<IZContext>(), sp.GetRequiredService<IHttpConnection>()));
            return services;
        }
    }
}
