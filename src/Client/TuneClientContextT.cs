using System;
using IZ.Core.Utils;
using Veldetro.Core.Auth;

namespace Veldetro.Client
{
    /// <summary>A client context whose identity store is of a known kind.</summary>
    public abstract class TuneClientContext<TStore> : TuneClientContext where TStore : TuneIdentityStore
    {
        protected TuneClientContext(ZApp app, IServiceProvider services) : base(app, services)
        {
        }

        public TStore Me => (TStore)IdentityStore;
    }
}
