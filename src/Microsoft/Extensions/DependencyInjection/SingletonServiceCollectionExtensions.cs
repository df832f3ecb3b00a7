/*
 * Registers one implementation as a singleton that also answers for its base types. Each base type
 * is registered by a factory that asks the provider for the implementation, so every type resolves
 * to the one instance per provider. The three-type overload builds on the two-type one.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    public static class SingletonServiceCollectionExtensions
    {
        /// <summary>One TImpl, served for TBase too.</summary>
        public static IServiceCollection AddSingletons<TBase, TImpl>(this IServiceCollection services)
            where TBase : class
            where TImpl : class, TBase
        {
            services.AddSingleton<TImpl>();
            // A factory, not a second type mapping, so resolving TBase returns the instance
            // already made for TImpl rather than a new one.
            services.AddSingleton<TBase>(sp => sp.GetRequiredService<TImpl>());
            return services;
        }

        /// <summary>One TImpl, served for TBase and TMiddle too.</summary>
        public static IServiceCollection AddSingletons<TBase, TMiddle, TImpl>(this IServiceCollection services)
            where TBase : class
            where TMiddle : class, TBase
            where TImpl : class, TMiddle
        {
            services.AddSingletons<TMiddle, TImpl>();
            services.AddSingleton<TBase>(sp => sp.GetRequiredService<TImpl>());
            return services;
        }
    }
}
