using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.Http;
using StrawberryShake.Json;
using Veldetro.Client;
using Veldetro.Client.State;
using IZ.Core;
using IZ.Core.Contexts;
using Microsoft.Extensions.DependencyInjection.Extensions;
namespace Microsoft.Extensions.DependencyInjection
{
    [GeneratedCode("StrawberryShake", "14.0.0.0")]
    public static class TuneQueryServiceCollectionExtensions
    {
        public static IClientBuilder<TuneQueryStoreAccessor> AddTuneQuery(
            this IServiceCollection services,
            ExecutionStrategy strategy = ExecutionStrategy.CacheFirst)
        {
            var clientServices = new ServiceCollection();

            services
                .AddSingleton(
                    sp =>
                    {
                        ConfigureClient(sp, clientServices, strategy);
                        return new ClientServiceProvider(clientServices.BuildServiceProvider());
                    });

            services
                .AddSingleton(
                    sp =>
                    {
                        IOperationStore operationStore = sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<IOperationStore>();
                        IEntityStore entityStore = sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<IEntityStore>();
                        IEntityIdSerializer entityIdSerializer = sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<IEntityIdSerializer>();
                        IEnumerable<IOperationRequestFactory> operationRequestFactories = sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<IEnumerable<IOperationRequestFactory>>();
                        IEnumerable<IOperationResultDataFactory> operationResultDataFactories = sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<IEnumerable<IOperationResultDataFactory>>();
                        return new TuneQueryStoreAccessor(operationStore, entityStore, entityIdSerializer, operationRequestFactories, operationResultDataFactories);
                    });

            services
                .AddSingleton(
                    sp =>
                    {
                        return sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<GetSongsQuery>();
                    });

            services
                .AddSingleton(
                    sp =>
                    {
                        return sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<TuneQuery>();
                    });

            services
                .AddSingleton(
                    sp =>
                    {
                        return sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<ITuneQuery>();
                    });

            return new ClientBuilder<TuneQueryStoreAccessor>("TuneQuery", services, clientServices);
        }

        private static IServiceCollection ConfigureClient(
            IServiceProvider parentServices,
            IServiceCollection services,
            ExecutionStrategy strategy = ExecutionStrategy.CacheFirst)
        {
            services.TryAddSingleton<IEntityStore, EntityStore>();
            services.TryAddSingleton<IOperationStore>(sp => new OperationStore(sp.GetRequiredService<IEntityStore>()));
            services.AddSingleton<IHttpConnection>(sp => parentServices.GetService<IHttpConnection>() ??
                                                         throw new System.ArgumentException("No SS.Transport"));
            services.AddSingleton<ISerializer, NoteNameSerializer>();
            services.AddSingleton<ISerializer, StringSerializer>();
            services.AddSingleton<ISerializer, BooleanSerializer>();
            services.AddSingleton<ISerializer, ByteSerializer>();
            services.AddSingleton<ISerializer, ShortSerializer>();
            services.AddSingleton<ISerializer, IntSerializer>();
            services.AddSingleton<ISerializer, LongSerializer>();
            services.AddSingleton<ISerializer, FloatSerializer>();
            services.AddSingleton<ISerializer, DecimalSerializer>();
            services.AddSingleton<ISerializer, UrlSerializer>();
            services.AddSingleton<ISerializer, UUIDSerializer>();
            services.AddSingleton<ISerializer, IdSerializer>();
            services.AddSingleton<ISerializer, DateTimeSerializer>();
            services.AddSingleton<ISerializer, DateSerializer>();
            services.AddSingleton<ISerializer, ByteArraySerializer>();
            services.AddSingleton<ISerializer, TimeSpanSerializer>();
            services.AddSingleton<ISerializer, JsonSerializer>();
            services.AddSingleton<ISerializerResolver>(
                sp => new SerializerResolver(
                    parentServices.GetRequiredService<IEnumerable<ISerializer>>().Concat(sp.GetRequiredService<IEnumerable<ISerializer>>())));
            services.AddSingleton<IOperationResultDataFactory<IGetSongsResult>, GetSongsResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IGetSongsResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IGetSongsQuery>());
            services.AddSingleton<IOperationResultBuilder<System.Text.Json.JsonDocument, IGetSongsResult>, GetSongsBuilder>();
            services.AddSingleton<IOperationExecutor<IGetSongsResult>>(sp => new OperationExecutor<System.Text.Json.JsonDocument, IGetSongsResult>(sp.GetRequiredService<IHttpConnection>(), () => sp.GetRequiredService<IOperationResultBuilder<System.Text.Json.JsonDocument, IGetSongsResult>>(), () =>  sp.GetRequiredService<IResultPatcher<System.Text.Json.JsonDocument>>(), sp.GetRequiredService<IOperationStore>(), strategy));
            services.AddSingleton<IResultPatcher<System.Text.Json.JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<GetSongsQuery>();
            services.AddSingleton<IGetSongsQuery>(sp => sp.GetRequiredService<GetSongsQuery>());
            services.AddSingleton<IEntityIdSerializer, TuneQueryEntityIdFactory>();
            services.AddSingleton<TuneQuery>();
            services.AddSingleton<ITuneQuery>(sp => sp.GetRequiredService<TuneQuery>());
            return services;
        }

        private sealed class ClientServiceProvider
            : IServiceProvider, IDisposable
        {
            private readonly IServiceProvider _provider;

            public ClientServiceProvider(IServiceProvider provider)
            {
                _provider = provider;
            }

            public object? GetService(Type serviceType)
                => _provider.GetService(serviceType);

            public void Dispose()
            {
                if (_provider is IDisposable d)
                {
                    ZEnv.Log.Information("[DISPOSE] {type}", d.GetType());
                    d.Dispose();
                }
            }
        }
    }
}
