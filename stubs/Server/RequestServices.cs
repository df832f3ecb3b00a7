// Stand-in for the program's server: the services of one request.
using System;
using Veldetro.Core.Auth;

namespace Veldetro.Server
{
    /// <summary>The server's services, with the sign-in service of the request's own context.</summary>
    public class RequestServices : IServiceProvider
    {
        private readonly IServiceProvider _services;

        public RequestServices(IServiceProvider services)
        {
            _services = services;
        }

        public ITuneAuthenticator Authenticator { get; set; }

        public object GetService(Type serviceType) =>
            serviceType == typeof(ITuneAuthenticator) ? Authenticator : _services.GetService(serviceType);
    }
}
