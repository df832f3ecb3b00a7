/*
 * Holds a service provider, logger and cancellation token fixed at construction, plus a data bag
 * per context. Data, app and root are looked up in the services on every read rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;

namespace IZ.Core.Contexts
{
    /// <summary>
    /// A plain context over a service provider and a logger. Data, app, identity and root are
    /// taken from the services when registered there.
    /// </summary>
    public partial class ZContext : IZContext, IServiceScope
    {
        public ZContext(IServiceProvider serviceProvider, IZLogger log, CancellationToken cancellationToken = default)
        {
            ServiceProvider = serviceProvider;
            Log = log;
            CancellationToken = cancellationToken;
        }

        public IZLogger Log { get; }

        public IServiceProvider ServiceProvider { get; }

        public CancellationToken CancellationToken { get; }

        public Dictionary<string, object> DataBag { get; } = new();

        /// <summary>
        /// The cast is needed because GetService is a default interface member, which C# only lets
        /// callers reach through the interface.
        /// </summary>
        public virtual IZDataRepository Data => ((IZContext)this).GetService<IZDataRepository>();

        public virtual ZApp App => ((IZContext)this).GetService<ZApp>();

        public virtual IZIdentity CurrentIdentity { get; set; }

        /// <summary>
        /// A context that is itself a root returns itself instead of asking its services for one.
        /// </summary>
        public virtual IZRootContext Root => this as IZRootContext ?? ((IZContext)this).GetService<IZRootContext>();

        /// <summary>
        /// Disposing does not dispose the service provider or logger passed in.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
