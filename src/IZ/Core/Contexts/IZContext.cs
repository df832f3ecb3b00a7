/*
 * The core members of a context: its logger, data store, app, identity, root, services,
 * cancellation and a per-context data bag. Default methods build service lookup and JSON reading
 * on top of these.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Json;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;

namespace IZ.Core.Contexts
{
    public partial interface IZContext
    {
        IZLogger Log { get; }

        IZDataRepository Data { get; }

        ZApp App { get; }

        IZIdentity CurrentIdentity { get; }

        /// <summary>
        /// The signed-in user, if any.
        /// </summary>
        IZUser Me => CurrentIdentity?.IZUser;

        IZRootContext Root { get; }

        IServiceProvider ServiceProvider { get; }

        CancellationToken CancellationToken { get; }

        Dictionary<string, object> DataBag { get; }

        /// <summary>
        /// Null when the service is not registered.
        /// </summary>
        T GetService<T>() where T : class => ServiceProvider?.GetService(typeof(T)) as T;

        /// <summary>
        /// Throws when GetService yields null, which includes a context whose ServiceProvider is
        /// null, and names the missing type in the message.
        /// </summary>
        T GetRequiredService<T>() where T : class =>
            GetService<T>() ?? throw new InvalidOperationException($"No service of type {typeof(T).Name} is registered");

        /// <summary>
        /// Passes this context into ZJson along with the JSON text.
        /// </summary>
        T DeserializeObject<T>(string json) => ZJson.DeserializeObject<T>(this, json);
    }
}
